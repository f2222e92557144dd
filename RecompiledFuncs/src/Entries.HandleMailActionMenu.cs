/*
 * Exposes public static entry points on Funcs, each taking a RecompContext and handing it to the
 * member of Funcs.Patches that has the same name, by calling Invoke on that member. No entry
 * reads, checks or changes ctx, keeps any state of its own, or returns a value. What a call does,
 * and any result it produces, therefore comes entirely from the matching Patches member and
 * whatever that member leaves in ctx. Control runs from the caller into the entry, on to the
 * Patches member, and straight back, and an exception thrown by Invoke is not caught here. The
 * entries impose no call order: a create entry and its matching clean or destroy entry forward
 * independently, so any sequencing rule has to be kept by the Patches members and their callers.
 */
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        /// <summary>
        /// Sets the pattern for every method below. Nothing is done before or after the forward, so
        /// this entry returns as soon as Patches.HandleMailActionMenu's Invoke returns, and its
        /// behaviour is exactly that member's.
        /// </summary>
        public static void HandleMailActionMenu(RecompContext ctx)
        {
            Funcs.Patches.HandleMailActionMenu.Invoke(ctx);
        }
        /// <summary>
        /// The Patches member is bound by the same identifier. Renaming Patches.sub_802E73C stops
        /// this line compiling, while renaming only this method leaves it calling the old member,
        /// so the two names drift apart unnoticed.
        /// </summary>
        public static void sub_802E73C(RecompContext ctx)
        {
            Funcs.Patches.sub_802E73C.Invoke(ctx);
        }
        public static void sub_802E758(RecompContext ctx)
        {
            Funcs.Patches.sub_802E758.Invoke(ctx);
        }
        /// <summary>
        /// ctx is forwarded with no check, including a null one. How a null or half-filled context
        /// is handled is up to Patches.sub_802E774.
        /// </summary>
        public static void sub_802E774(RecompContext ctx)
        {
            Funcs.Patches.sub_802E774.Invoke(ctx);
        }
        public static void sub_802E7D0(RecompContext ctx)
        {
            Funcs.Patches.sub_802E7D0.Invoke(ctx);
        }
        /// <summary>
        /// Forwards like its neighbours. The wrapper adds no effect of its own, so whatever a call
        /// does is decided by Patches.nullsub_133 alone.
        /// </summary>
        public static void nullsub_133(RecompContext ctx)
        {
            Funcs.Patches.nullsub_133.Invoke(ctx);
        }
        /// <summary>
        /// Nothing here guards against a second call, or a call made before any setup. Each call
        /// reaches Patches.CreateMailAcceptedStatusBox, which has to cope with repeats itself.
        /// </summary>
        public static void CreateMailAcceptedStatusBox(RecompContext ctx)
        {
            Funcs.Patches.CreateMailAcceptedStatusBox.Invoke(ctx);
        }
        public static void sub_802E864(RecompContext ctx)
        {
            Funcs.Patches.sub_802E864.Invoke(ctx);
        }
        public static void sub_802E890(RecompContext ctx)
        {
            Funcs.Patches.sub_802E890.Invoke(ctx);
        }
        public static void sub_802E90C(RecompContext ctx)
        {
            Funcs.Patches.sub_802E90C.Invoke(ctx);
        }
        public static void sub_802E918(RecompContext ctx)
        {
            Funcs.Patches.sub_802E918.Invoke(ctx);
        }
        /// <summary>
        /// This signature accepts only ctx. Any state value a caller wants applied must already be
        /// in ctx when it calls, because nothing else reaches Patches.SetPelipperBoardState.
        /// </summary>
        public static void SetPelipperBoardState(RecompContext ctx)
        {
            Funcs.Patches.SetPelipperBoardState.Invoke(ctx);
        }
        public static void sub_802E94C(RecompContext ctx)
        {
            Funcs.Patches.sub_802E94C.Invoke(ctx);
        }
        public static void sub_802EA58(RecompContext ctx)
        {
            Funcs.Patches.sub_802EA58.Invoke(ctx);
        }
        /// <summary>
        /// A failure inside Patches.CreatePelipperBoardMenu surfaces to the caller unchanged,
        /// because there is no try/catch between the caller and Invoke.
        /// </summary>
        public static void CreatePelipperBoardMenu(RecompContext ctx)
        {
            Funcs.Patches.CreatePelipperBoardMenu.Invoke(ctx);
        }
        public static void sub_802EC10(RecompContext ctx)
        {
            Funcs.Patches.sub_802EC10.Invoke(ctx);
        }
        public static void sub_802ECB4(RecompContext ctx)
        {
            Funcs.Patches.sub_802ECB4.Invoke(ctx);
        }
        public static void sub_802ED4C(RecompContext ctx)
        {
            Funcs.Patches.sub_802ED4C.Invoke(ctx);
        }
        public static void sub_802EDBC(RecompContext ctx)
        {
            Funcs.Patches.sub_802EDBC.Invoke(ctx);
        }
        public static void sub_802EEA0(RecompContext ctx)
        {
            Funcs.Patches.sub_802EEA0.Invoke(ctx);
        }
        public static void sub_802EEBC(RecompContext ctx)
        {
            Funcs.Patches.sub_802EEBC.Invoke(ctx);
        }
        public static void nullsub_134(RecompContext ctx)
        {
            Funcs.Patches.nullsub_134.Invoke(ctx);
        }
        /// <summary>
        /// Same shape as CreateMailAcceptedStatusBox above. The two forward to different Patches
        /// members and share nothing in this code beyond taking a ctx.
        /// </summary>
        public static void CreatePelipperAcceptedStatusBox(RecompContext ctx)
        {
            Funcs.Patches.CreatePelipperAcceptedStatusBox.Invoke(ctx);
        }
        public static void sub_802EF48(RecompContext ctx)
        {
            Funcs.Patches.sub_802EF48.Invoke(ctx);
        }
        public static void sub_802EF6C(RecompContext ctx)
        {
            Funcs.Patches.sub_802EF6C.Invoke(ctx);
        }
        public static void sub_802EFC4(RecompContext ctx)
        {
            Funcs.Patches.sub_802EFC4.Invoke(ctx);
        }
        public static void sub_802EFD0(RecompContext ctx)
        {
            Funcs.Patches.sub_802EFD0.Invoke(ctx);
        }
        public static void sub_802EFEC(RecompContext ctx)
        {
            Funcs.Patches.sub_802EFEC.Invoke(ctx);
        }
        public static void sub_802F004(RecompContext ctx)
        {
            Funcs.Patches.sub_802F004.Invoke(ctx);
        }
        public static void sub_802F088(RecompContext ctx)
        {
            Funcs.Patches.sub_802F088.Invoke(ctx);
        }
        public static void sub_802F108(RecompContext ctx)
        {
            Funcs.Patches.sub_802F108.Invoke(ctx);
        }
        public static void sub_802F148(RecompContext ctx)
        {
            Funcs.Patches.sub_802F148.Invoke(ctx);
        }
        public static void sub_802F184(RecompContext ctx)
        {
            Funcs.Patches.sub_802F184.Invoke(ctx);
        }
        public static void sub_802F1E8(RecompContext ctx)
        {
            Funcs.Patches.sub_802F1E8.Invoke(ctx);
        }
        /// <summary>
        /// Records nothing about having run. A later MR_Update or MR_Destroy cannot tell from this
        /// code whether MR_Create came first, so that ordering lives in the Patches members and
        /// their callers.
        /// </summary>
        public static void MR_Create(RecompContext ctx)
        {
            Funcs.Patches.MR_Create.Invoke(ctx);
        }
        /// <summary>
        /// A plain forward with no frame counter or flag of its own. Calling it before MR_Create
        /// reaches Patches.MR_Update just the same.
        /// </summary>
        public static void MR_Update(RecompContext ctx)
        {
            Funcs.Patches.MR_Update.Invoke(ctx);
        }
        /// <summary>
        /// Nothing blocks a second MR_Destroy, or an MR_Update after it. Guarding such a call, if
        /// it needs guarding, is left to Patches.MR_Destroy and the code that calls it.
        /// </summary>
        public static void MR_Destroy(RecompContext ctx)
        {
            Funcs.Patches.MR_Destroy.Invoke(ctx);
        }
        /// <summary>
        /// The state to set has to travel inside ctx, since no other argument is passed. Whether a
        /// value is in range is checked, if anywhere, by Patches.MR_SetState.
        /// </summary>
        public static void MR_SetState(RecompContext ctx)
        {
            Funcs.Patches.MR_SetState.Invoke(ctx);
        }
        public static void MR_InitStateWindows(RecompContext ctx)
        {
            Funcs.Patches.MR_InitStateWindows.Invoke(ctx);
        }
        public static void MR_InitStateDialogue(RecompContext ctx)
        {
            Funcs.Patches.MR_InitStateDialogue.Invoke(ctx);
        }
        public static void sub_802F6FC(RecompContext ctx)
        {
            Funcs.Patches.sub_802F6FC.Invoke(ctx);
        }
        /// <summary>
        /// No state is stored in this class. Moving to the next state changes only what
        /// Patches.MR_ProceedToNextState writes, in ctx or elsewhere.
        /// </summary>
        public static void MR_ProceedToNextState(RecompContext ctx)
        {
            Funcs.Patches.MR_ProceedToNextState.Invoke(ctx);
        }
        /// <summary>
        /// Starts the DungeonListMenu_ group of entries. Each member of that group forwards
        /// separately, and none records whether Init has already run.
        /// </summary>
        public static void DungeonListMenu_Init(RecompContext ctx)
        {
            Funcs.Patches.DungeonListMenu_Init.Invoke(ctx);
        }
        public static void DungeonListMenu_MoveMenuTo(RecompContext ctx)
        {
            Funcs.Patches.DungeonListMenu_MoveMenuTo.Invoke(ctx);
        }
        public static void DungeonListMenu_GetInput(RecompContext ctx)
        {
            Funcs.Patches.DungeonListMenu_GetInput.Invoke(ctx);
        }
        /// <summary>
        /// Returns void and ignores whatever Invoke yields. The dungeon id therefore reaches the
        /// caller only through ctx or other state written by
        /// Patches.DungeonListMenu_GetCurrentRescueDungeonId, and the caller must read it there
        /// after the call.
        /// </summary>
        public static void DungeonListMenu_GetCurrentRescueDungeonId(RecompContext ctx)
        {
            Funcs.Patches.DungeonListMenu_GetCurrentRescueDungeonId.Invoke(ctx);
        }
        public static void DungeonListMenu_UpdateShowWindow(RecompContext ctx)
        {
            Funcs.Patches.DungeonListMenu_UpdateShowWindow.Invoke(ctx);
        }
        /// <summary>
        /// A call before DungeonListMenu_Init, or a second call, is passed through unchanged.
        /// Whether that is harmless depends on Patches.DungeonListMenu_Free.
        /// </summary>
        public static void DungeonListMenu_Free(RecompContext ctx)
        {
            Funcs.Patches.DungeonListMenu_Free.Invoke(ctx);
        }
        public static void ShowWindowWithHeader(RecompContext ctx)
        {
            Funcs.Patches.ShowWindowWithHeader.Invoke(ctx);
        }
        public static void PrintCurrentPage(RecompContext ctx)
        {
            Funcs.Patches.PrintCurrentPage.Invoke(ctx);
        }
        /// <summary>
        /// The count cannot come back as this method's return value, because the method is void. A
        /// caller reads it from ctx afterwards, and the zero case is handled, if at all, by
        /// Patches.CountAvailableDungeons, not here.
        /// </summary>
        public static void CountAvailableDungeons(RecompContext ctx)
        {
            Funcs.Patches.CountAvailableDungeons.Invoke(ctx);
        }
        /// <summary>
        /// Despite the Has prefix, nothing boolean is returned here. A true or false answer exists
        /// only in what Patches.HasZeroAvailableDungeons leaves in ctx.
        /// </summary>
        public static void HasZeroAvailableDungeons(RecompContext ctx)
        {
            Funcs.Patches.HasZeroAvailableDungeons.Invoke(ctx);
        }
        /// <summary>
        /// No instance is created or kept by this class, whatever the New suffix suggests. Anything
        /// allocated belongs to Patches.MakuhitaDojo_New and whatever it records through ctx.
        /// </summary>
        public static void MakuhitaDojo_New(RecompContext ctx)
        {
            Funcs.Patches.MakuhitaDojo_New.Invoke(ctx);
        }
        /// <summary>
        /// Called repeatedly, it forwards every time with no throttling or re-entry check. A
        /// Patches member that calls this entry again would therefore recurse without limit from
        /// this side.
        /// </summary>
        public static void HandleMakuhitaDojoState(RecompContext ctx)
        {
            Funcs.Patches.HandleMakuhitaDojoState.Invoke(ctx);
        }
        public static void sub_802FED0(RecompContext ctx)
        {
            Funcs.Patches.sub_802FED0.Invoke(ctx);
        }
        /// <summary>
        /// Pairs by name with MakuhitaDojo_New, but nothing links the two here. A Delete with no
        /// prior New still reaches Patches.MakuhitaDojo_Delete.
        /// </summary>
        public static void MakuhitaDojo_Delete(RecompContext ctx)
        {
            Funcs.Patches.MakuhitaDojo_Delete.Invoke(ctx);
        }
        /// <summary>
        /// The requested state must already sit in ctx. This wrapper neither validates it nor
        /// remembers the previous one.
        /// </summary>
        public static void MakuhitaDojo_SetState(RecompContext ctx)
        {
            Funcs.Patches.MakuhitaDojo_SetState.Invoke(ctx);
        }
        public static void sub_802FF1C(RecompContext ctx)
        {
            Funcs.Patches.sub_802FF1C.Invoke(ctx);
        }
        public static void MakuhitaDojo_UpdateDialogue(RecompContext ctx)
        {
            Funcs.Patches.MakuhitaDojo_UpdateDialogue.Invoke(ctx);
        }
        public static void MakuhitaDojo_DrawMainMenu(RecompContext ctx)
        {
            Funcs.Patches.MakuhitaDojo_DrawMainMenu.Invoke(ctx);
        }
        public static void sub_8030208(RecompContext ctx)
        {
            Funcs.Patches.sub_8030208.Invoke(ctx);
        }
        public static void sub_8030258(RecompContext ctx)
        {
            Funcs.Patches.sub_8030258.Invoke(ctx);
        }
        public static void sub_80302A8(RecompContext ctx)
        {
            Funcs.Patches.sub_80302A8.Invoke(ctx);
        }
        /// <summary>
        /// Which state counts as the fallback is not decided here. The choice belongs entirely to
        /// Patches.MakuhitaDojo_GoToFallbackState.
        /// </summary>
        public static void MakuhitaDojo_GoToFallbackState(RecompContext ctx)
        {
            Funcs.Patches.MakuhitaDojo_GoToFallbackState.Invoke(ctx);
        }
        public static void sub_80302E8(RecompContext ctx)
        {
            Funcs.Patches.sub_80302E8.Invoke(ctx);
        }
        public static void sub_80303AC(RecompContext ctx)
        {
            Funcs.Patches.sub_80303AC.Invoke(ctx);
        }
        public static void sub_8030418(RecompContext ctx)
        {
            Funcs.Patches.sub_8030418.Invoke(ctx);
        }
        public static void sub_8030444(RecompContext ctx)
        {
            Funcs.Patches.sub_8030444.Invoke(ctx);
        }
        public static void sub_8030480(RecompContext ctx)
        {
            Funcs.Patches.sub_8030480.Invoke(ctx);
        }
        public static void sub_80304C8(RecompContext ctx)
        {
            Funcs.Patches.sub_80304C8.Invoke(ctx);
        }
        public static void MakuhitaDojo_DrawCourseList(RecompContext ctx)
        {
            Funcs.Patches.MakuhitaDojo_DrawCourseList.Invoke(ctx);
        }
        public static void sub_8030668(RecompContext ctx)
        {
            Funcs.Patches.sub_8030668.Invoke(ctx);
        }
        /// <summary>
        /// Despite its name this method returns nothing. Any false value has to be carried in ctx,
        /// so a caller testing the result must read it from ctx after the call.
        /// </summary>
        public static void MakuhitaDojo_ReturnFalse(RecompContext ctx)
        {
            Funcs.Patches.MakuhitaDojo_ReturnFalse.Invoke(ctx);
        }
        public static void sub_80306A8(RecompContext ctx)
        {
            Funcs.Patches.sub_80306A8.Invoke(ctx);
        }
        public static void sub_8030768(RecompContext ctx)
        {
            Funcs.Patches.sub_8030768.Invoke(ctx);
        }
        public static void sub_80307EC(RecompContext ctx)
        {
            Funcs.Patches.sub_80307EC.Invoke(ctx);
        }
        public static void sub_8030810(RecompContext ctx)
        {
            Funcs.Patches.sub_8030810.Invoke(ctx);
        }
        public static void sub_803084C(RecompContext ctx)
        {
            Funcs.Patches.sub_803084C.Invoke(ctx);
        }
        public static void sub_8030894(RecompContext ctx)
        {
            Funcs.Patches.sub_8030894.Invoke(ctx);
        }
        public static void sub_80308A0(RecompContext ctx)
        {
            Funcs.Patches.sub_80308A0.Invoke(ctx);
        }
        public static void sub_803092C(RecompContext ctx)
        {
            Funcs.Patches.sub_803092C.Invoke(ctx);
        }
        public static void sub_8030A74(RecompContext ctx)
        {
            Funcs.Patches.sub_8030A74.Invoke(ctx);
        }
        /// <summary>
        /// Same rule as the other Has entries: the answer is not a return value. It is visible only
        /// through what Patches.HasNoWonderMailType writes.
        /// </summary>
        public static void HasNoWonderMailType(RecompContext ctx)
        {
            Funcs.Patches.HasNoWonderMailType.Invoke(ctx);
        }
        public static void sub_8030D40(RecompContext ctx)
        {
            Funcs.Patches.sub_8030D40.Invoke(ctx);
        }
        public static void sub_8030DA0(RecompContext ctx)
        {
            Funcs.Patches.sub_8030DA0.Invoke(ctx);
        }
        public static void sub_8030DD4(RecompContext ctx)
        {
            Funcs.Patches.sub_8030DD4.Invoke(ctx);
        }
        public static void sub_8030DE4(RecompContext ctx)
        {
            Funcs.Patches.sub_8030DE4.Invoke(ctx);
        }
        public static void sub_8030E2C(RecompContext ctx)
        {
            Funcs.Patches.sub_8030E2C.Invoke(ctx);
        }
        public static void sub_8030E48(RecompContext ctx)
        {
            Funcs.Patches.sub_8030E48.Invoke(ctx);
        }
        public static void sub_8030F58(RecompContext ctx)
        {
            Funcs.Patches.sub_8030F58.Invoke(ctx);
        }
        public static void sub_8031050(RecompContext ctx)
        {
            Funcs.Patches.sub_8031050.Invoke(ctx);
        }
        public static void sub_80310B4(RecompContext ctx)
        {
            Funcs.Patches.sub_80310B4.Invoke(ctx);
        }
        public static void sub_80310E4(RecompContext ctx)
        {
            Funcs.Patches.sub_80310E4.Invoke(ctx);
        }
        public static void sub_80310FC(RecompContext ctx)
        {
            Funcs.Patches.sub_80310FC.Invoke(ctx);
        }
        public static void sub_8031258(RecompContext ctx)
        {
            Funcs.Patches.sub_8031258.Invoke(ctx);
        }
        public static void sub_8031300(RecompContext ctx)
        {
            Funcs.Patches.sub_8031300.Invoke(ctx);
        }
        /// <summary>
        /// Menu input and the menu's position are not touched here. Both reach
        /// Patches.HandleWonderMail6MainMenu only by way of ctx.
        /// </summary>
        public static void HandleWonderMail6MainMenu(RecompContext ctx)
        {
            Funcs.Patches.HandleWonderMail6MainMenu.Invoke(ctx);
        }
        public static void HandleWonderMail6DeleteMailMenu(RecompContext ctx)
        {
            Funcs.Patches.HandleWonderMail6DeleteMailMenu.Invoke(ctx);
        }
        public static void sub_8031498(RecompContext ctx)
        {
            Funcs.Patches.sub_8031498.Invoke(ctx);
        }
        /// <summary>
        /// Opens the helper entries that later forward to HelperPelipperCallback and
        /// CleanHelperPelipper. Each of the three forwards on its own, and no flag here records
        /// that the menu exists.
        /// </summary>
        public static void CreateHelperPelipperMenu(RecompContext ctx)
        {
            Funcs.Patches.CreateHelperPelipperMenu.Invoke(ctx);
        }
        /// <summary>
        /// Can be stored and invoked like any other entry, since it matches the same
        /// void(RecompContext) signature. Every call reaches Patches.HelperPelipperCallback.
        /// </summary>
        public static void HelperPelipperCallback(RecompContext ctx)
        {
            Funcs.Patches.HelperPelipperCallback.Invoke(ctx);
        }
        /// <summary>
        /// Calling this without CreateHelperPelipperMenu having run is not prevented here. Each
        /// call forwards regardless.
        /// </summary>
        public static void CleanHelperPelipper(RecompContext ctx)
        {
            Funcs.Patches.CleanHelperPelipper.Invoke(ctx);
        }
        /// <summary>
        /// A forward with no body of its own. Any effect comes solely from Patches.nullsub_39.
        /// </summary>
        public static void nullsub_39(RecompContext ctx)
        {
            Funcs.Patches.nullsub_39.Invoke(ctx);
        }
        public static void UpdateHelperPelipperText(RecompContext ctx)
        {
            Funcs.Patches.UpdateHelperPelipperText.Invoke(ctx);
        }
        public static void UpdateHelperPelipperState(RecompContext ctx)
        {
            Funcs.Patches.UpdateHelperPelipperState.Invoke(ctx);
        }
        /// <summary>
        /// The selected item reaches Patches.HandlePostOfficeHelpStartMenuSelection only through
        /// ctx. This method has no parameter for it.
        /// </summary>
        public static void HandlePostOfficeHelpStartMenuSelection(RecompContext ctx)
        {
            Funcs.Patches.HandlePostOfficeHelpStartMenuSelection.Invoke(ctx);
        }
        public static void ReturnToPostOfficeStartMenu(RecompContext ctx)
        {
            Funcs.Patches.ReturnToPostOfficeStartMenu.Invoke(ctx);
        }
        public static void HandlePostOfficeHelpFriendRescueMenuSelection(RecompContext ctx)
        {
            Funcs.Patches.HandlePostOfficeHelpFriendRescueMenuSelection.Invoke(ctx);
        }
        public static void ReturnToFriendRescueMenu(RecompContext ctx)
        {
            Funcs.Patches.ReturnToFriendRescueMenu.Invoke(ctx);
        }
        public static void HandlePostOfficeHelpGoRescueMenuSelection(RecompContext ctx)
        {
            Funcs.Patches.HandlePostOfficeHelpGoRescueMenuSelection.Invoke(ctx);
        }
        /// <summary>
        /// The lowercase t in this name matches Patches.ReturntoGoRescueMenu exactly. Changing the
        /// case on one side only breaks the binding in the same way as any other rename.
        /// </summary>
        public static void ReturntoGoRescueMenu(RecompContext ctx)
        {
            Funcs.Patches.ReturntoGoRescueMenu.Invoke(ctx);
        }
        public static void HandlePostOfficeHelpGetHelpMenuSelection(RecompContext ctx)
        {
            Funcs.Patches.HandlePostOfficeHelpGetHelpMenuSelection.Invoke(ctx);
        }
        public static void ReturnToGetHelpMenu(RecompContext ctx)
        {
            Funcs.Patches.ReturnToGetHelpMenu.Invoke(ctx);
        }
        public static void sub_80319A4(RecompContext ctx)
        {
            Funcs.Patches.sub_80319A4.Invoke(ctx);
        }
        public static void sub_80319F8(RecompContext ctx)
        {
            Funcs.Patches.sub_80319F8.Invoke(ctx);
        }
        public static void sub_8031A2C(RecompContext ctx)
        {
            Funcs.Patches.sub_8031A2C.Invoke(ctx);
        }
        public static void sub_8031A3C(RecompContext ctx)
        {
            Funcs.Patches.sub_8031A3C.Invoke(ctx);
        }
        public static void sub_8031A84(RecompContext ctx)
        {
            Funcs.Patches.sub_8031A84.Invoke(ctx);
        }
        /// <summary>
        /// No text or layout is produced here. What gets displayed, and where, is decided by
        /// Patches.DisplayMissionObjectives with data taken from ctx.
        /// </summary>
        public static void DisplayMissionObjectives(RecompContext ctx)
        {
            Funcs.Patches.DisplayMissionObjectives.Invoke(ctx);
        }
        public static void sub_8031D70(RecompContext ctx)
        {
            Funcs.Patches.sub_8031D70.Invoke(ctx);
        }
        public static void sub_8031DCC(RecompContext ctx)
        {
            Funcs.Patches.sub_8031DCC.Invoke(ctx);
        }
        public static void sub_8031E00(RecompContext ctx)
        {
            Funcs.Patches.sub_8031E00.Invoke(ctx);
        }
        public static void sub_8031E10(RecompContext ctx)
        {
            Funcs.Patches.sub_8031E10.Invoke(ctx);
        }
        public static void sub_8031E58(RecompContext ctx)
        {
            Funcs.Patches.sub_8031E58.Invoke(ctx);
        }
        /// <summary>
        /// A failure while drawing is not caught. It propagates from Invoke to whoever called this
        /// entry.
        /// </summary>
        public static void DrawSOSPasswordScreen(RecompContext ctx)
        {
            Funcs.Patches.DrawSOSPasswordScreen.Invoke(ctx);
        }
        /// <summary>
        /// Forms a group with HandleAdventureLogInput and CleanAdventureLogScreen, each forwarding
        /// on its own. Nothing here keeps the screen alive between those calls.
        /// </summary>
        public static void CreateAdventureLogScreen(RecompContext ctx)
        {
            Funcs.Patches.CreateAdventureLogScreen.Invoke(ctx);
        }
        /// <summary>
        /// No lock is taken and no shared field is read in this class. Two calls at once on the
        /// same ctx meet only inside Patches.HandleAdventureLogInput.
        /// </summary>
        public static void HandleAdventureLogInput(RecompContext ctx)
        {
            Funcs.Patches.HandleAdventureLogInput.Invoke(ctx);
        }
        public static void CleanAdventureLogScreen(RecompContext ctx)
        {
            Funcs.Patches.CleanAdventureLogScreen.Invoke(ctx);
        }
        public static void sub_8032084(RecompContext ctx)
        {
            Funcs.Patches.sub_8032084.Invoke(ctx);
        }
        public static void DisplayAdventureLog(RecompContext ctx)
        {
            Funcs.Patches.DisplayAdventureLog.Invoke(ctx);
        }
        /// <summary>
        /// Begins the friend-rescue entries, whose create, update and clean steps forward
        /// independently. Their order is not checked anywhere in this class.
        /// </summary>
        public static void CreateFriendRescueMenu(RecompContext ctx)
        {
            Funcs.Patches.CreateFriendRescueMenu.Invoke(ctx);
        }
        public static void UpdateFriendRescueMenu(RecompContext ctx)
        {
            Funcs.Patches.UpdateFriendRescueMenu.Invoke(ctx);
        }
        public static void CleanFriendRescueMenu(RecompContext ctx)
        {
            Funcs.Patches.CleanFriendRescueMenu.Invoke(ctx);
        }
        public static void nullsub_40(RecompContext ctx)
        {
            Funcs.Patches.nullsub_40.Invoke(ctx);
        }
        public static void sub_8032828(RecompContext ctx)
        {
            Funcs.Patches.sub_8032828.Invoke(ctx);
        }
        /// <summary>
        /// The target state travels in ctx, like every other input to these entries. No previous
        /// state is kept here to compare against.
        /// </summary>
        public static void SetFriendRescueMenuState(RecompContext ctx)
        {
            Funcs.Patches.SetFriendRescueMenuState.Invoke(ctx);
        }
        /// <summary>
        /// Which error is printed has to be encoded in ctx beforehand, since nothing else is passed
        /// in. An exception raised while printing still reaches the caller unchanged.
        /// </summary>
        public static void PrintFriendRescueError(RecompContext ctx)
        {
            Funcs.Patches.PrintFriendRescueError.Invoke(ctx);
        }
        public static void sub_80339C8(RecompContext ctx)
        {
            Funcs.Patches.sub_80339C8.Invoke(ctx);
        }
        public static void sub_8033A2C(RecompContext ctx)
        {
            Funcs.Patches.sub_8033A2C.Invoke(ctx);
        }
        public static void sub_8033B8C(RecompContext ctx)
        {
            Funcs.Patches.sub_8033B8C.Invoke(ctx);
        }
        public static void sub_8033C54(RecompContext ctx)
        {
            Funcs.Patches.sub_8033C54.Invoke(ctx);
        }
        public static void nullsub_41(RecompContext ctx)
        {
            Funcs.Patches.nullsub_41.Invoke(ctx);
        }
        public static void sub_8033CAC(RecompContext ctx)
        {
            Funcs.Patches.sub_8033CAC.Invoke(ctx);
        }
        public static void sub_8033D48(RecompContext ctx)
        {
            Funcs.Patches.sub_8033D48.Invoke(ctx);
        }
        /// <summary>
        /// One of four adjacent entries from nullsub_42 to nullsub_45. Each forwards to its own
        /// same-named Patches member and shares nothing with the others in this code.
        /// </summary>
        public static void nullsub_42(RecompContext ctx)
        {
            Funcs.Patches.nullsub_42.Invoke(ctx);
        }
        public static void nullsub_43(RecompContext ctx)
        {
            Funcs.Patches.nullsub_43.Invoke(ctx);
        }
        public static void nullsub_44(RecompContext ctx)
        {
            Funcs.Patches.nullsub_44.Invoke(ctx);
        }
        public static void nullsub_45(RecompContext ctx)
        {
            Funcs.Patches.nullsub_45.Invoke(ctx);
        }
        public static void sub_8033D74(RecompContext ctx)
        {
            Funcs.Patches.sub_8033D74.Invoke(ctx);
        }
        public static void sub_8033D94(RecompContext ctx)
        {
            Funcs.Patches.sub_8033D94.Invoke(ctx);
        }
        public static void sub_8033DBC(RecompContext ctx)
        {
            Funcs.Patches.sub_8033DBC.Invoke(ctx);
        }
        /// <summary>
        /// Plain forward. The result, if any, must be read from ctx once Patches.sub_8033F64 has
        /// returned.
        /// </summary>
        public static void sub_8033F64(RecompContext ctx)
        {
            Funcs.Patches.sub_8033F64.Invoke(ctx);
        }
        public static void sub_8033FB4(RecompContext ctx)
        {
            Funcs.Patches.sub_8033FB4.Invoke(ctx);
        }
        public static void sub_8033FE4(RecompContext ctx)
        {
            Funcs.Patches.sub_8033FE4.Invoke(ctx);
        }
        public static void sub_8034074(RecompContext ctx)
        {
            Funcs.Patches.sub_8034074.Invoke(ctx);
        }
        public static void sub_8034130(RecompContext ctx)
        {
            Funcs.Patches.sub_8034130.Invoke(ctx);
        }
        public static void sub_803418C(RecompContext ctx)
        {
            Funcs.Patches.sub_803418C.Invoke(ctx);
        }
        public static void sub_8034254(RecompContext ctx)
        {
            Funcs.Patches.sub_8034254.Invoke(ctx);
        }
        public static void sub_8034310(RecompContext ctx)
        {
            Funcs.Patches.sub_8034310.Invoke(ctx);
        }
        public static void sub_8034378(RecompContext ctx)
        {
            Funcs.Patches.sub_8034378.Invoke(ctx);
        }
        public static void sub_80343C4(RecompContext ctx)
        {
            Funcs.Patches.sub_80343C4.Invoke(ctx);
        }
        public static void sub_8034404(RecompContext ctx)
        {
            Funcs.Patches.sub_8034404.Invoke(ctx);
        }
        public static void sub_8034478(RecompContext ctx)
        {
            Funcs.Patches.sub_8034478.Invoke(ctx);
        }
        /// <summary>
        /// Plain forward with no checks. A null ctx goes straight on to Patches.sub_80344A0.
        /// </summary>
        public static void sub_80344A0(RecompContext ctx)
        {
            Funcs.Patches.sub_80344A0.Invoke(ctx);
        }
        public static void sub_80344C0(RecompContext ctx)
        {
            Funcs.Patches.sub_80344C0.Invoke(ctx);
        }
        public static void sub_8034500(RecompContext ctx)
        {
            Funcs.Patches.sub_8034500.Invoke(ctx);
        }
        public static void sub_8034590(RecompContext ctx)
        {
            Funcs.Patches.sub_8034590.Invoke(ctx);
        }
        public static void sub_803464C(RecompContext ctx)
        {
            Funcs.Patches.sub_803464C.Invoke(ctx);
        }
        public static void sub_80346A8(RecompContext ctx)
        {
            Funcs.Patches.sub_80346A8.Invoke(ctx);
        }
        public static void sub_80346D8(RecompContext ctx)
        {
            Funcs.Patches.sub_80346D8.Invoke(ctx);
        }
        public static void sub_8034700(RecompContext ctx)
        {
            Funcs.Patches.sub_8034700.Invoke(ctx);
        }
        public static void sub_8034720(RecompContext ctx)
        {
            Funcs.Patches.sub_8034720.Invoke(ctx);
        }
        public static void sub_803473C(RecompContext ctx)
        {
            Funcs.Patches.sub_803473C.Invoke(ctx);
        }
        public static void sub_803477C(RecompContext ctx)
        {
            Funcs.Patches.sub_803477C.Invoke(ctx);
        }
        public static void sub_80347AC(RecompContext ctx)
        {
            Funcs.Patches.sub_80347AC.Invoke(ctx);
        }
        public static void sub_80347C8(RecompContext ctx)
        {
            Funcs.Patches.sub_80347C8.Invoke(ctx);
        }
        public static void sub_80347E4(RecompContext ctx)
        {
            Funcs.Patches.sub_80347E4.Invoke(ctx);
        }
        /// <summary>
        /// Its effect comes wholly from Patches.sub_8034804. This method returns exactly when that
        /// member's Invoke does.
        /// </summary>
        public static void sub_8034804(RecompContext ctx)
        {
            Funcs.Patches.sub_8034804.Invoke(ctx);
        }
        public static void sub_803482C(RecompContext ctx)
        {
            Funcs.Patches.sub_803482C.Invoke(ctx);
        }
        public static void sub_8034848(RecompContext ctx)
        {
            Funcs.Patches.sub_8034848.Invoke(ctx);
        }
        public static void sub_80348C4(RecompContext ctx)
        {
            Funcs.Patches.sub_80348C4.Invoke(ctx);
        }
        public static void sub_8034970(RecompContext ctx)
        {
            Funcs.Patches.sub_8034970.Invoke(ctx);
        }
        public static void sub_80349B0(RecompContext ctx)
        {
            Funcs.Patches.sub_80349B0.Invoke(ctx);
        }
        public static void sub_80349E0(RecompContext ctx)
        {
            Funcs.Patches.sub_80349E0.Invoke(ctx);
        }
        public static void sub_8034A70(RecompContext ctx)
        {
            Funcs.Patches.sub_8034A70.Invoke(ctx);
        }
        public static void sub_8034B2C(RecompContext ctx)
        {
            Funcs.Patches.sub_8034B2C.Invoke(ctx);
        }
        public static void sub_8034B88(RecompContext ctx)
        {
            Funcs.Patches.sub_8034B88.Invoke(ctx);
        }
        public static void sub_8034C38(RecompContext ctx)
        {
            Funcs.Patches.sub_8034C38.Invoke(ctx);
        }
        public static void sub_8034C98(RecompContext ctx)
        {
            Funcs.Patches.sub_8034C98.Invoke(ctx);
        }
        public static void sub_8034D54(RecompContext ctx)
        {
            Funcs.Patches.sub_8034D54.Invoke(ctx);
        }
        /// <summary>
        /// Nothing here limits how often it runs. Repeated calls each reach Patches.sub_8034D74.
        /// </summary>
        public static void sub_8034D74(RecompContext ctx)
        {
            Funcs.Patches.sub_8034D74.Invoke(ctx);
        }
        public static void sub_8034EC8(RecompContext ctx)
        {
            Funcs.Patches.sub_8034EC8.Invoke(ctx);
        }
        public static void sub_8034EF0(RecompContext ctx)
        {
            Funcs.Patches.sub_8034EF0.Invoke(ctx);
        }
        public static void sub_8034F18(RecompContext ctx)
        {
            Funcs.Patches.sub_8034F18.Invoke(ctx);
        }
        public static void sub_8034F38(RecompContext ctx)
        {
            Funcs.Patches.sub_8034F38.Invoke(ctx);
        }
        public static void sub_8034F58(RecompContext ctx)
        {
            Funcs.Patches.sub_8034F58.Invoke(ctx);
        }
        public static void sub_8034F88(RecompContext ctx)
        {
            Funcs.Patches.sub_8034F88.Invoke(ctx);
        }
        public static void sub_8035018(RecompContext ctx)
        {
            Funcs.Patches.sub_8035018.Invoke(ctx);
        }
        public static void sub_8035038(RecompContext ctx)
        {
            Funcs.Patches.sub_8035038.Invoke(ctx);
        }
        public static void sub_8035094(RecompContext ctx)
        {
            Funcs.Patches.sub_8035094.Invoke(ctx);
        }
        public static void sub_80350F4(RecompContext ctx)
        {
            Funcs.Patches.sub_80350F4.Invoke(ctx);
        }
        /// <summary>
        /// Results are visible only through ctx, because the method is void and drops whatever
        /// Invoke returns.
        /// </summary>
        public static void sub_803517C(RecompContext ctx)
        {
            Funcs.Patches.sub_803517C.Invoke(ctx);
        }
        public static void sub_80351E0(RecompContext ctx)
        {
            Funcs.Patches.sub_80351E0.Invoke(ctx);
        }
        public static void sub_8035210(RecompContext ctx)
        {
            Funcs.Patches.sub_8035210.Invoke(ctx);
        }
        /// <summary>
        /// Forwards like nullsub_47 below it. Each of the two reaches only its own same-named
        /// Patches member.
        /// </summary>
        public static void nullsub_46(RecompContext ctx)
        {
            Funcs.Patches.nullsub_46.Invoke(ctx);
        }
        /// <summary>
        /// Last entry in the class body. Adding a new entry here means copying this shape and
        /// giving Patches a member with the identical name, or this class no longer compiles.
        /// </summary>
        public static void nullsub_47(RecompContext ctx)
        {
            Funcs.Patches.nullsub_47.Invoke(ctx);
        }
    }
}
