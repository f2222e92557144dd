/*
 * Gives every routine in this list a public static entry point on Funcs that hands its work
 * straight to the member of the same name on the nested Patches type. Each entry takes a
 * LibRecomp.RecompContext, returns nothing, and makes exactly one call, passing the same ctx
 * through unchanged. The wrapper never reads or writes ctx, so inputs and results travel only
 * through that context or through state the Patches members keep. The file declares no fields and
 * imposes no call order, so any lifecycle such as create, handle and delete is left to the callers
 * and to Patches.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    /// <summary>
    /// The wrapper hands over the caller's ctx instance as is, without copying it. Whatever
    /// CreateFelicityBankShopMenu in Patches writes into that context is what the caller reads once
    /// this returns.
    /// </summary>
    public static void CreateFelicityBankShopMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.CreateFelicityBankShopMenu(ctx);
    }
    /// <summary>
    /// Nothing here checks that the create entry ran first. Calling this before
    /// CreateFelicityBankShopMenu still reaches Patches.HandleFelicityBankShopMenu, and any
    /// handling of that case is decided there.
    /// </summary>
    public static void HandleFelicityBankShopMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleFelicityBankShopMenu(ctx);
    }
    /// <summary>
    /// The wrapper does no arithmetic, so no amount can overflow or be clamped in this layer. Any
    /// limit on a deposit is applied inside Patches.Felicity_DepositMoney, and its outcome reaches
    /// the caller only through ctx.
    /// </summary>
    public static void Felicity_DepositMoney(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.Felicity_DepositMoney(ctx);
    }
    /// <summary>
    /// This mirrors the deposit entry. Any check that enough money exists, and any result of the
    /// withdrawal, belongs to Patches.Felicity_WithdrawMoney, because this wrapper returns void and
    /// keeps nothing.
    /// </summary>
    public static void Felicity_WithdrawMoney(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.Felicity_WithdrawMoney(ctx);
    }
    /// <summary>
    /// Entries with a sub_ prefix follow the same single-call shape as the named ones. Their
    /// behavior is defined only by the matching Patches member, so read that member before changing
    /// a caller of one of these.
    /// </summary>
    public static void sub_8016B00(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8016B00(ctx);
    }
    public static void sub_8016B24(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8016B24(ctx);
    }
    public static void sub_8016B48(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8016B48(ctx);
    }
    /// <summary>
    /// Because this wrapper adds no work of its own, moving the call to
    /// Patches.CreateFelicityMoneySavingsHeader directly would behave the same. Keeping it here
    /// preserves the Funcs name that other code calls.
    /// </summary>
    public static void CreateFelicityMoneySavingsHeader(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.CreateFelicityMoneySavingsHeader(ctx);
    }
    /// <summary>
    /// There is no try or catch around the call. Any exception raised by Patches.DrawTeamMoneyBox
    /// propagates unchanged to whoever called this entry.
    /// </summary>
    public static void DrawTeamMoneyBox(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.DrawTeamMoneyBox(ctx);
    }
    /// <summary>
    /// This file declares no field, so nothing created by this call is remembered here. Whatever
    /// links CreateKangaskhanStorage, KangaskhanStorageCallback and DeleteKangaskhanStorage has to
    /// be kept by Patches or reached through ctx.
    /// </summary>
    public static void CreateKangaskhanStorage(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.CreateKangaskhanStorage(ctx);
    }
    /// <summary>
    /// All entries share the void(LibRecomp.RecompContext) shape, so this one can be bound to a
    /// delegate such as Action&lt;LibRecomp.RecompContext&gt; like any other. Invoking it through
    /// such a delegate still makes exactly one forwarded call.
    /// </summary>
    public static void KangaskhanStorageCallback(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.KangaskhanStorageCallback(ctx);
    }
    /// <summary>
    /// The wrapper has no guard against repeats. Calling it twice forwards twice, and a delete
    /// without a prior create forwards as well, so whether either case is harmless depends entirely
    /// on Patches.DeleteKangaskhanStorage.
    /// </summary>
    public static void DeleteKangaskhanStorage(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.DeleteKangaskhanStorage(ctx);
    }
    /// <summary>
    /// State updates are not cached or throttled here. Each call produces exactly one call to
    /// Patches.UpdateKangaskhanStorageState, so a caller that invokes it every frame drives the
    /// callee every frame.
    /// </summary>
    public static void UpdateKangaskhanStorageState(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.UpdateKangaskhanStorageState(ctx);
    }
    public static void sub_8016E80(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8016E80(ctx);
    }
    public static void sub_8016FF8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8016FF8(ctx);
    }
    public static void sub_8017598(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017598(ctx);
    }
    /// <summary>
    /// The menu-building entries and the HandleKangaskhanMainMenu entry are independent wrappers.
    /// Nothing in this file passes a built menu from one to the other, so any such data must live
    /// in ctx or in Patches.
    /// </summary>
    public static void BuildKangaskhanMainMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BuildKangaskhanMainMenu(ctx);
    }
    public static void sub_80176B8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_80176B8(ctx);
    }
    public static void sub_8017758(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017758(ctx);
    }
    public static void sub_80177F8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_80177F8(ctx);
    }
    /// <summary>
    /// The choice of which branch to take is made inside Patches.HandleKangaskhanMainMenu. This
    /// entry only forwards, so the next state it sets or returns is visible to the caller only
    /// through ctx.
    /// </summary>
    public static void HandleKangaskhanMainMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKangaskhanMainMenu(ctx);
    }
    public static void sub_80178D0(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_80178D0(ctx);
    }
    public static void sub_8017928(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017928(ctx);
    }
    public static void sub_80179A8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_80179A8(ctx);
    }
    public static void sub_8017A1C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017A1C(ctx);
    }
    public static void sub_8017AF8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017AF8(ctx);
    }
    public static void sub_8017B88(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017B88(ctx);
    }
    public static void sub_8017C28(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017C28(ctx);
    }
    public static void sub_8017C7C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017C7C(ctx);
    }
    public static void sub_8017D24(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017D24(ctx);
    }
    public static void sub_8017DC0(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017DC0(ctx);
    }
    public static void sub_8017DDC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017DDC(ctx);
    }
    /// <summary>
    /// Any switch to a fallback state is done by the Patches member of the same name. Calling this
    /// wrapper from an unrelated flow would still perform that switch, because nothing here checks
    /// where the call came from.
    /// </summary>
    public static void AdvanceToKangaskhanStorageFallbackState(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.AdvanceToKangaskhanStorageFallbackState(ctx);
    }
    public static void sub_8017E1C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017E1C(ctx);
    }
    public static void sub_8017E54(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017E54(ctx);
    }
    public static void sub_8017EF4(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017EF4(ctx);
    }
    /// <summary>
    /// The Storage2 entries from here down to sub_8018AE4 share no state with the earlier
    /// Kangaskhan entries within this file. Any link between the two sets exists only in Patches or
    /// in ctx.
    /// </summary>
    public static void UpdateKangaskhanStorage2State(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.UpdateKangaskhanStorage2State(ctx);
    }
    public static void sub_8017F28(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8017F28(ctx);
    }
    public static void sub_8018100(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8018100(ctx);
    }
    public static void sub_8018280(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8018280(ctx);
    }
    /// <summary>
    /// Each of the three Build…Storage2 entries forwards on its own. None of them calls another, so
    /// building the store or take menu does not rebuild the main menu unless Patches does so.
    /// </summary>
    public static void BuildKangaskhanStorage2MainMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BuildKangaskhanStorage2MainMenu(ctx);
    }
    public static void BuildKangaskhanStorage2StoreMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BuildKangaskhanStorage2StoreMenu(ctx);
    }
    public static void BuildKangaskhanStorage2TakeMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BuildKangaskhanStorage2TakeMenu(ctx);
    }
    public static void HandleKangaskhanStorage2MainMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKangaskhanStorage2MainMenu(ctx);
    }
    public static void sub_8018620(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8018620(ctx);
    }
    public static void sub_80186F8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_80186F8(ctx);
    }
    public static void sub_8018854(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8018854(ctx);
    }
    /// <summary>
    /// The store and take handlers are separate entries that reach separate Patches members.
    /// Changing the forwarding of one does not affect the other.
    /// </summary>
    public static void HandleKangaskhanStorage2StoreMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKangaskhanStorage2StoreMenu(ctx);
    }
    public static void HandleKangaskhanStorage2TakeMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKangaskhanStorage2TakeMenu(ctx);
    }
    public static void sub_8018AC8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8018AC8(ctx);
    }
    public static void sub_8018AE4(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8018AE4(ctx);
    }
    /// <summary>
    /// CreateKecleonBros, KecleonBrosCallback and DeleteKecleonBros follow the same create,
    /// callback and delete shape as the Kangaskhan entries. This layer still holds nothing between
    /// those calls.
    /// </summary>
    public static void CreateKecleonBros(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.CreateKecleonBros(ctx);
    }
    public static void KecleonBrosCallback(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.KecleonBrosCallback(ctx);
    }
    public static void DeleteKecleonBros(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.DeleteKecleonBros(ctx);
    }
    /// <summary>
    /// Any state value for SetKecleonBrosState is read by Patches from ctx, since the wrapper takes
    /// no other argument. Range checks on that value, if there are any, happen there.
    /// </summary>
    public static void SetKecleonBrosState(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SetKecleonBrosState(ctx);
    }
    public static void sub_8018D30(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8018D30(ctx);
    }
    public static void UpdateKecleonStoreDialogue(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.UpdateKecleonStoreDialogue(ctx);
    }
    public static void BuildKecleonBrosMainMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BuildKecleonBrosMainMenu(ctx);
    }
    public static void BuildKecleonBrosBuyItemMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BuildKecleonBrosBuyItemMenu(ctx);
    }
    public static void BuildKecleonBrosSellItemMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BuildKecleonBrosSellItemMenu(ctx);
    }
    public static void BuildKecleonBrosYesNoMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BuildKecleonBrosYesNoMenu(ctx);
    }
    public static void HandleKecleonBrosMainMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKecleonBrosMainMenu(ctx);
    }
    public static void HandleKecleonBrosBuyItemYesNoMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKecleonBrosBuyItemYesNoMenu(ctx);
    }
    public static void HandleKecleonBrosSellItemYesNoMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKecleonBrosSellItemYesNoMenu(ctx);
    }
    public static void HandleKecleonBrosSellAllItemsMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKecleonBrosSellAllItemsMenu(ctx);
    }
    public static void sub_80199CC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_80199CC(ctx);
    }
    public static void sub_8019B08(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8019B08(ctx);
    }
    /// <summary>
    /// The buy and sell item handlers, together with their yes/no variants above, each forward to
    /// their own Patches member. The wrapper does not route one flow into another.
    /// </summary>
    public static void HandleKecleonBrosBuyItemMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKecleonBrosBuyItemMenu(ctx);
    }
    public static void HandleKecleonBrosSellItemMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleKecleonBrosSellItemMenu(ctx);
    }
    public static void sub_8019D30(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8019D30(ctx);
    }
    public static void sub_8019D4C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8019D4C(ctx);
    }
    public static void ProceedToKecleonBros1FallbackState(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.ProceedToKecleonBros1FallbackState(ctx);
    }
    /// <summary>
    /// The method is void, so any item count it produces has to come back through ctx or through
    /// state kept by Patches. The wrapper adds nothing to the count, even when it is zero.
    /// </summary>
    public static void CountKecleonItems(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.CountKecleonItems(ctx);
    }
    /// <summary>
    /// Any total across all items, along with its overflow behavior and its result for an empty
    /// inventory, is decided inside Patches.KecleonCalcSellPriceForAllItems. This wrapper performs
    /// no sums.
    /// </summary>
    public static void KecleonCalcSellPriceForAllItems(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.KecleonCalcSellPriceForAllItems(ctx);
    }
    /// <summary>
    /// Whatever sprite identifier is chosen is set by Patches.SetKecleonPortraitSpriteId. The
    /// wrapper passes no value of its own.
    /// </summary>
    public static void SetKecleonPortraitSpriteId(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SetKecleonPortraitSpriteId(ctx);
    }
    public static void sub_8019E40(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8019E40(ctx);
    }
    public static void sub_8019EDC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8019EDC(ctx);
    }
    public static void sub_8019FB0(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8019FB0(ctx);
    }
    public static void sub_8019FCC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8019FCC(ctx);
    }
    public static void sub_801A010(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A010(ctx);
    }
    public static void sub_801A064(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A064(ctx);
    }
    public static void sub_801A0D8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A0D8(ctx);
    }
    public static void sub_801A20C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A20C(ctx);
    }
    public static void sub_801A2A8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A2A8(ctx);
    }
    public static void sub_801A37C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A37C(ctx);
    }
    public static void sub_801A398(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A398(ctx);
    }
    public static void sub_801A3DC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A3DC(ctx);
    }
    public static void sub_801A430(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A430(ctx);
    }
    public static void sub_801A4A4(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A4A4(ctx);
    }
    public static void sub_801A5D8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A5D8(ctx);
    }
    public static void sub_801A6E8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A6E8(ctx);
    }
    public static void sub_801A8AC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A8AC(ctx);
    }
    public static void sub_801A8D0(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A8D0(ctx);
    }
    public static void sub_801A928(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A928(ctx);
    }
    public static void sub_801A998(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A998(ctx);
    }
    public static void sub_801A9E0(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801A9E0(ctx);
    }
    public static void sub_801AD34(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801AD34(ctx);
    }
    public static void sub_801ADA0(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801ADA0(ctx);
    }
    public static void sub_801AE24(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801AE24(ctx);
    }
    public static void sub_801AE84(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801AE84(ctx);
    }
    public static void sub_801AEA8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801AEA8(ctx);
    }
    public static void sub_801AED0(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801AED0(ctx);
    }
    public static void sub_801AEE4(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801AEE4(ctx);
    }
    /// <summary>
    /// Sort order, stability and the handling of duplicate or empty entries are all defined by
    /// Patches.SortInventoryItems. The wrapper forwards one call and touches no data.
    /// </summary>
    public static void SortInventoryItems(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SortInventoryItems(ctx);
    }
    public static void sub_801AF98(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801AF98(ctx);
    }
    public static void sub_801AFA4(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801AFA4(ctx);
    }
    public static void sub_801B00C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B00C(ctx);
    }
    public static void sub_801B048(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B048(ctx);
    }
    public static void sub_801B064(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B064(ctx);
    }
    /// <summary>
    /// This entry still forwards even though its name suggests nothing happens. Removing it would
    /// break any code that calls Funcs.nullsub_37, whatever the Patches member does.
    /// </summary>
    public static void nullsub_37(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.nullsub_37(ctx);
    }
    /// <summary>
    /// The fill and copy entries MemoryFill32 through MemoryCopy32 add no length, alignment or
    /// overlap checks. A zero or oversized count reaches the Patches member exactly as the caller
    /// placed it in ctx.
    /// </summary>
    public static void MemoryFill32(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.MemoryFill32(ctx);
    }
    public static void MemoryCopy8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.MemoryCopy8(ctx);
    }
    public static void MemoryCopy16(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.MemoryCopy16(ctx);
    }
    public static void MemoryCopy32(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.MemoryCopy32(ctx);
    }
    /// <summary>
    /// The heap entries do not enforce an order. Calling MemoryAlloc before InitHeapInternal or
    /// DoInitHeap still forwards, so any required setup order has to be kept by the callers.
    /// </summary>
    public static void InitHeapInternal(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.InitHeapInternal(ctx);
    }
    public static void DoInitHeap(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.DoInitHeap(ctx);
    }
    public static void InitSubHeap(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.InitSubHeap(ctx);
    }
    /// <summary>
    /// This name is used as it stands. Like every other entry, it makes one forwarded call with ctx
    /// and keeps nothing.
    /// </summary>
    public static void xxx_memory_attr_related(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.xxx_memory_attr_related(ctx);
    }
    public static void MemorySearchFromFront(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.MemorySearchFromFront(ctx);
    }
    public static void MemorySearchFromBack(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.MemorySearchFromBack(ctx);
    }
    public static void _LocateSetFront(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches._LocateSetFront(ctx);
    }
    public static void _LocateSetBack(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches._LocateSetBack(ctx);
    }
    public static void _LocateSet(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches._LocateSet(ctx);
    }
    /// <summary>
    /// Because the method returns void, any allocated address comes back only through ctx. Failure
    /// handling, such as running out of space, lives in Patches.MemoryAlloc.
    /// </summary>
    public static void MemoryAlloc(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.MemoryAlloc(ctx);
    }
    /// <summary>
    /// There is no null check and no double-free check in this layer. Whatever the caller placed in
    /// ctx is passed straight to Patches.MemoryFree.
    /// </summary>
    public static void MemoryFree(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.MemoryFree(ctx);
    }
    public static void MemoryLocate_LocalCreate(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.MemoryLocate_LocalCreate(ctx);
    }
    public static void DoCreateSubHeap(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.DoCreateSubHeap(ctx);
    }
    public static void xxx_unused_memory_free(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.xxx_unused_memory_free(ctx);
    }
    /// <summary>
    /// DoAlloc and DoFree are separate entries from MemoryAlloc and MemoryFree. This file does not
    /// route one pair through the other, so any relation between them exists only inside Patches.
    /// </summary>
    public static void DoAlloc(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.DoAlloc(ctx);
    }
    public static void DoFree(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.DoFree(ctx);
    }
    /// <summary>
    /// nullsub_141 and nullsub_142 each forward to their own Patches member. Keeping both preserves
    /// the two separate Funcs names that callers may use.
    /// </summary>
    public static void nullsub_141(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.nullsub_141(ctx);
    }
    public static void nullsub_142(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.nullsub_142(ctx);
    }
    public static void sub_80035F8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_80035F8(ctx);
    }
    /// <summary>
    /// The palette entries keep no table of their own. Any fade table that InitPaletteFadeTable
    /// sets up and the SetPaletteFade_ entries change is stored by Patches or reached through ctx.
    /// </summary>
    public static void InitPaletteFadeTable(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.InitPaletteFadeTable(ctx);
    }
    /// <summary>
    /// Each SetPaletteFade_ variant reaches its own Patches member. Picking the wrong entry calls a
    /// different fade setter, because no parameter here selects the mode.
    /// </summary>
    public static void SetPaletteFade_Brightness(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SetPaletteFade_Brightness(ctx);
    }
    public static void SetPaletteFade_Blend(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SetPaletteFade_Blend(ctx);
    }
    public static void SetPaletteFade_FadeToBlack(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SetPaletteFade_FadeToBlack(ctx);
    }
    public static void SetPaletteFade_PerEntryBlend(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SetPaletteFade_PerEntryBlend(ctx);
    }
    public static void SetPaletteFade_Desaturate(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SetPaletteFade_Desaturate(ctx);
    }
    public static void SetPaletteFade_Modulate(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SetPaletteFade_Modulate(ctx);
    }
    public static void sub_8003810(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8003810(ctx);
    }
    public static void sub_8003844(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8003844(ctx);
    }
    public static void sub_800388C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_800388C(ctx);
    }
    public static void sub_80038F0(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_80038F0(ctx);
    }
    public static void sub_8003978(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8003978(ctx);
    }
    public static void sub_8003988(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_8003988(ctx);
    }
    public static void sub_80039A4(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_80039A4(ctx);
    }
    /// <summary>
    /// There is no batching or skipping here, so every call produces exactly one call to
    /// Patches.RunPaletteFadeFunctions. The caller therefore controls how often any fade advances.
    /// </summary>
    public static void RunPaletteFadeFunctions(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.RunPaletteFadeFunctions(ctx);
    }
    /// <summary>
    /// The Single and Row variants are separate entries. This wrapper never makes a Row call loop
    /// over Single calls, so any such relation exists only in Patches.
    /// </summary>
    public static void ApplySinglePalette(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.ApplySinglePalette(ctx);
    }
    public static void ApplyRowPalette(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.ApplyRowPalette(ctx);
    }
    public static void ApplySinglePaletteBrightness(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.ApplySinglePaletteBrightness(ctx);
    }
    public static void ApplyRowPaletteBrightness(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.ApplyRowPaletteBrightness(ctx);
    }
    public static void BlendSinglePalette(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BlendSinglePalette(ctx);
    }
    public static void BlendRowPalette(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BlendRowPalette(ctx);
    }
    public static void FadeToBlackSingle(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.FadeToBlackSingle(ctx);
    }
    public static void FadeToBlackRow(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.FadeToBlackRow(ctx);
    }
    public static void PerEntryBlendSingle(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.PerEntryBlendSingle(ctx);
    }
    public static void PerEntryBlendRow(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.PerEntryBlendRow(ctx);
    }
    public static void DesaturateSingle(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.DesaturateSingle(ctx);
    }
    public static void DesaturateRow(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.DesaturateRow(ctx);
    }
    public static void sub_801B080(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B080(ctx);
    }
    public static void sub_801B178(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B178(ctx);
    }
    public static void sub_801B200(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B200(ctx);
    }
    public static void sub_801B2AC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B2AC(ctx);
    }
    public static void sub_801B2D8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B2D8(ctx);
    }
    /// <summary>
    /// As with the other counting entries, the result can only come back through ctx. The wrapper
    /// neither reads nor adjusts it.
    /// </summary>
    public static void GetNumMonsAbleToLearnItemMove(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.GetNumMonsAbleToLearnItemMove(ctx);
    }
    public static void sub_801B374(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B374(ctx);
    }
    /// <summary>
    /// Nothing in this file pairs InitItemDescriptionWindow with FreeItemDescriptionWindow. Calling
    /// free without init, or init twice, forwards unchanged.
    /// </summary>
    public static void InitItemDescriptionWindow(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.InitItemDescriptionWindow(ctx);
    }
    public static void sub_801B410(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B410(ctx);
    }
    public static void FreeItemDescriptionWindow(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.FreeItemDescriptionWindow(ctx);
    }
    public static void sub_801B46C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B46C(ctx);
    }
    public static void sub_801B480(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B480(ctx);
    }
    public static void sub_801B51C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B51C(ctx);
    }
    public static void sub_801B590(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B590(ctx);
    }
    public static void sub_801B60C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B60C(ctx);
    }
    public static void sub_801B6AC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B6AC(ctx);
    }
    public static void sub_801B72C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B72C(ctx);
    }
    public static void sub_801B748(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B748(ctx);
    }
    public static void sub_801B760(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B760(ctx);
    }
    public static void sub_801B874(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801B874(ctx);
    }
    public static void sub_801BB20(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BB20(ctx);
    }
    public static void sub_801BB5C(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BB5C(ctx);
    }
    public static void sub_801BC24(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BC24(ctx);
    }
    public static void sub_801BC64(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BC64(ctx);
    }
    public static void sub_801BC94(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BC94(ctx);
    }
    public static void sub_801BCCC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BCCC(ctx);
    }
    public static void sub_801BD80(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BD80(ctx);
    }
    public static void sub_801BE30(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BE30(ctx);
    }
    public static void sub_801BEAC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BEAC(ctx);
    }
    public static void sub_801BEC8(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BEC8(ctx);
    }
    /// <summary>
    /// CreateIQSkillMenu, sub_801BF48 and CleanIQSkillMenu keep no shared field in this file. The
    /// menu's lifetime is tracked by Patches or through ctx.
    /// </summary>
    public static void CreateIQSkillMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.CreateIQSkillMenu(ctx);
    }
    public static void sub_801BF48(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BF48(ctx);
    }
    public static void CleanIQSkillMenu(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.CleanIQSkillMenu(ctx);
    }
    /// <summary>
    /// Any state value is read by Patches.SetIQSkillMenuState from ctx. The wrapper passes nothing
    /// else.
    /// </summary>
    public static void SetIQSkillMenuState(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.SetIQSkillMenuState(ctx);
    }
    public static void sub_801BFCC(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.sub_801BFCC(ctx);
    }
    public static void HandleIQSkillMenuState(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleIQSkillMenuState(ctx);
    }
    public static void BuildIQSkillMenuActions(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.BuildIQSkillMenuActions(ctx);
    }
    public static void HandleIQSkillMenuMain(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleIQSkillMenuMain(ctx);
    }
    public static void HandleIQSkillMenuAction(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleIQSkillMenuAction(ctx);
    }
    /// <summary>
    /// A new entry follows the same pattern: a public static void method taking a
    /// LibRecomp.RecompContext that calls the Patches member of the same name. The build fails
    /// unless that Patches member exists with a matching signature.
    /// </summary>
    public static void HandleIQSkillMenuInfo(LibRecomp.RecompContext ctx) {
        RecompiledFuncs.Funcs.Patches.HandleIQSkillMenuInfo(ctx);
    }
}
