/*
 * Exposes a flat set of static entry points on Funcs, each taking a RecompContext and handing that
 * same object to the member of Funcs.Patches with the identical name. No entry reads or writes ctx
 * itself, keeps any field, or checks its argument. Whatever a call achieves therefore comes
 * entirely from the Patches member acting on the context it receives. The mapping is strictly one
 * entry name to one target of the same name. No call order is imposed at this layer; any ordering
 * a caller must respect belongs to the Patches members, not to these forwarders.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// Each entry is expression-bodied with no try/catch. An exception thrown by the Patches member
    /// reaches the caller unchanged, and a null ctx is passed on without any check at this layer.
    /// </summary>
    public static void _malloc_trim_r(RecompContext ctx) => Funcs.Patches._malloc_trim_r(ctx);

    /// <summary>
    /// The call below is the only binding between the entry name and its target. If a Patches
    /// member is renamed, this call must change with it. The public entry name can stay as it is if
    /// callers rely on it.
    /// </summary>
    public static void __sfvwrite(RecompContext ctx) => Funcs.Patches.__sfvwrite(ctx);

    public static void _fwalk(RecompContext ctx) => Funcs.Patches._fwalk(ctx);

    public static void _setlocale_r(RecompContext ctx) => Funcs.Patches._setlocale_r(ctx);

    public static void _localeconv_r(RecompContext ctx) => Funcs.Patches._localeconv_r(ctx);

    /// <summary>
    /// setlocale and _setlocale_r each forward to their own Patches member, and neither entry calls
    /// the other. Whether one form delegates to the other is decided inside Patches, not here. The
    /// same holds for localeconv and _localeconv_r above.
    /// </summary>
    public static void setlocale(RecompContext ctx) => Funcs.Patches.setlocale(ctx);

    public static void localeconv(RecompContext ctx) => Funcs.Patches.localeconv(ctx);

    public static void __smakebuf(RecompContext ctx) => Funcs.Patches.__smakebuf(ctx);

    public static void malloc_extend_top(RecompContext ctx) => Funcs.Patches.malloc_extend_top(ctx);

    public static void _malloc_r(RecompContext ctx) => Funcs.Patches._malloc_r(ctx);

    public static void _mbtowc_r(RecompContext ctx) => Funcs.Patches._mbtowc_r(ctx);

    public static void memchr(RecompContext ctx) => Funcs.Patches.memchr(ctx);

    public static void memmove(RecompContext ctx) => Funcs.Patches.memmove(ctx);

    /// <summary>
    /// __malloc_lock and __malloc_unlock are independent forwarders. Nothing here pairs a lock call
    /// with a later unlock or tracks nesting, so any balancing is left to callers and the Patches
    /// members.
    /// </summary>
    public static void __malloc_lock(RecompContext ctx) => Funcs.Patches.__malloc_lock(ctx);

    public static void __malloc_unlock(RecompContext ctx) => Funcs.Patches.__malloc_unlock(ctx);

    public static void _Balloc(RecompContext ctx) => Funcs.Patches._Balloc(ctx);

    public static void _Bfree(RecompContext ctx) => Funcs.Patches._Bfree(ctx);

    public static void _multadd(RecompContext ctx) => Funcs.Patches._multadd(ctx);

    public static void _s2b(RecompContext ctx) => Funcs.Patches._s2b(ctx);

    public static void _hi0bits(RecompContext ctx) => Funcs.Patches._hi0bits(ctx);

    public static void _lo0bits(RecompContext ctx) => Funcs.Patches._lo0bits(ctx);

    public static void _i2b(RecompContext ctx) => Funcs.Patches._i2b(ctx);

    public static void _multiply(RecompContext ctx) => Funcs.Patches._multiply(ctx);

    public static void _pow5mult(RecompContext ctx) => Funcs.Patches._pow5mult(ctx);

    public static void _lshift(RecompContext ctx) => Funcs.Patches._lshift(ctx);

    public static void __mcmp(RecompContext ctx) => Funcs.Patches.__mcmp(ctx);

    public static void __mdiff(RecompContext ctx) => Funcs.Patches.__mdiff(ctx);

    public static void _ulp(RecompContext ctx) => Funcs.Patches._ulp(ctx);

    public static void _b2d(RecompContext ctx) => Funcs.Patches._b2d(ctx);

    public static void _d2b(RecompContext ctx) => Funcs.Patches._d2b(ctx);

    public static void _ratio(RecompContext ctx) => Funcs.Patches._ratio(ctx);

    public static void _mprec_log10(RecompContext ctx) => Funcs.Patches._mprec_log10(ctx);

    /// <summary>
    /// isinf, like every entry in this class, returns void even though its name reads like a query.
    /// Any answer has to come back through ctx or through other effects of the Patches member,
    /// never through a C# return value.
    /// </summary>
    public static void isinf(RecompContext ctx) => Funcs.Patches.isinf(ctx);

    public static void isnan(RecompContext ctx) => Funcs.Patches.isnan(ctx);

    public static void _sbrk_r(RecompContext ctx) => Funcs.Patches._sbrk_r(ctx);

    public static void __sread(RecompContext ctx) => Funcs.Patches.__sread(ctx);

    public static void __swrite(RecompContext ctx) => Funcs.Patches.__swrite(ctx);

    public static void __sseek(RecompContext ctx) => Funcs.Patches.__sseek(ctx);

    public static void __sclose(RecompContext ctx) => Funcs.Patches.__sclose(ctx);

    public static void findslot(RecompContext ctx) => Funcs.Patches.findslot(ctx);

    public static void remap_handle(RecompContext ctx) => Funcs.Patches.remap_handle(ctx);

    public static void initialise_monitor_handles(RecompContext ctx) => Funcs.Patches.initialise_monitor_handles(ctx);

    /// <summary>
    /// get_errno and __errno further down forward to two different Patches members. Changing how
    /// one behaves does not change the other through this class.
    /// </summary>
    public static void get_errno(RecompContext ctx) => Funcs.Patches.get_errno(ctx);

    public static void error(RecompContext ctx) => Funcs.Patches.error(ctx);

    public static void wrap(RecompContext ctx) => Funcs.Patches.wrap(ctx);

    public static void _swiread(RecompContext ctx) => Funcs.Patches._swiread(ctx);

    /// <summary>
    /// _read, _read_r, _swiread and _sread-style names are all separate targets. Each forwards only
    /// to its namesake in Patches, so a change meant to affect every read path must be made in each
    /// Patches member, not here.
    /// </summary>
    public static void _read(RecompContext ctx) => Funcs.Patches._read(ctx);

    public static void _swilseek(RecompContext ctx) => Funcs.Patches._swilseek(ctx);

    public static void _lseek(RecompContext ctx) => Funcs.Patches._lseek(ctx);

    public static void _swiwrite(RecompContext ctx) => Funcs.Patches._swiwrite(ctx);

    public static void _write(RecompContext ctx) => Funcs.Patches._write(ctx);

    public static void _swiopen(RecompContext ctx) => Funcs.Patches._swiopen(ctx);

    public static void _open(RecompContext ctx) => Funcs.Patches._open(ctx);

    public static void _swiclose(RecompContext ctx) => Funcs.Patches._swiclose(ctx);

    public static void _close(RecompContext ctx) => Funcs.Patches._close(ctx);

    public static void _exit(RecompContext ctx) => Funcs.Patches._exit(ctx);

    public static void _kill(RecompContext ctx) => Funcs.Patches._kill(ctx);

    public static void _getpid(RecompContext ctx) => Funcs.Patches._getpid(ctx);

    public static void _sbrk(RecompContext ctx) => Funcs.Patches._sbrk(ctx);

    public static void _fstat(RecompContext ctx) => Funcs.Patches._fstat(ctx);

    public static void _unlink(RecompContext ctx) => Funcs.Patches._unlink(ctx);

    public static void _raise(RecompContext ctx) => Funcs.Patches._raise(ctx);

    public static void _gettimeofday(RecompContext ctx) => Funcs.Patches._gettimeofday(ctx);

    public static void _times(RecompContext ctx) => Funcs.Patches._times(ctx);

    /// <summary>
    /// _write_r forwards to Funcs.Patches._write_r, not to the _write entry above. Whether the two
    /// paths meet is up to Patches.
    /// </summary>
    public static void _write_r(RecompContext ctx) => Funcs.Patches._write_r(ctx);

    public static void _calloc_r(RecompContext ctx) => Funcs.Patches._calloc_r(ctx);

    public static void _close_r(RecompContext ctx) => Funcs.Patches._close_r(ctx);

    public static void __errno(RecompContext ctx) => Funcs.Patches.__errno(ctx);

    public static void _fstat_r(RecompContext ctx) => Funcs.Patches._fstat_r(ctx);

    public static void abort(RecompContext ctx) => Funcs.Patches.abort(ctx);

    public static void isatty(RecompContext ctx) => Funcs.Patches.isatty(ctx);

    public static void alarm(RecompContext ctx) => Funcs.Patches.alarm(ctx);

    public static void _lseek_r(RecompContext ctx) => Funcs.Patches._lseek_r(ctx);

    public static void _read_r(RecompContext ctx) => Funcs.Patches._read_r(ctx);

    public static void __udivsi3(RecompContext ctx) => Funcs.Patches.__udivsi3(ctx);

    /// <summary>
    /// Entries such as sub_800DB7C forward exactly like the named ones. The name is the only link
    /// to the Patches member, so it must match character for character, including case.
    /// </summary>
    public static void sub_800DB7C(RecompContext ctx) => Funcs.Patches.sub_800DB7C(ctx);

    public static void sub_800DBBC(RecompContext ctx) => Funcs.Patches.sub_800DBBC(ctx);

    public static void sub_800DC00(RecompContext ctx) => Funcs.Patches.sub_800DC00(ctx);

    public static void sub_800DC14(RecompContext ctx) => Funcs.Patches.sub_800DC14(ctx);

    public static void sub_800DC9C(RecompContext ctx) => Funcs.Patches.sub_800DC9C(ctx);

    public static void sub_800DCA8(RecompContext ctx) => Funcs.Patches.sub_800DCA8(ctx);

    public static void sub_800DCD0(RecompContext ctx) => Funcs.Patches.sub_800DCD0(ctx);

    public static void sub_800DD0C(RecompContext ctx) => Funcs.Patches.sub_800DD0C(ctx);

    public static void sub_800DE38(RecompContext ctx) => Funcs.Patches.sub_800DE38(ctx);

    public static void sub_800DE8C(RecompContext ctx) => Funcs.Patches.sub_800DE8C(ctx);

    public static void sub_800E0B4(RecompContext ctx) => Funcs.Patches.sub_800E0B4(ctx);

    public static void sub_800E208(RecompContext ctx) => Funcs.Patches.sub_800E208(ctx);

    public static void sub_800E2B8(RecompContext ctx) => Funcs.Patches.sub_800E2B8(ctx);

    public static void sub_800E2C0(RecompContext ctx) => Funcs.Patches.sub_800E2C0(ctx);

    public static void sub_800E2F0(RecompContext ctx) => Funcs.Patches.sub_800E2F0(ctx);

    public static void sub_800E308(RecompContext ctx) => Funcs.Patches.sub_800E308(ctx);

    public static void sub_800E3AC(RecompContext ctx) => Funcs.Patches.sub_800E3AC(ctx);

    public static void sub_800E448(RecompContext ctx) => Funcs.Patches.sub_800E448(ctx);

    public static void sub_800E49C(RecompContext ctx) => Funcs.Patches.sub_800E49C(ctx);

    public static void sub_800E52C(RecompContext ctx) => Funcs.Patches.sub_800E52C(ctx);

    public static void sub_800E698(RecompContext ctx) => Funcs.Patches.sub_800E698(ctx);

    public static void sub_800E6D8(RecompContext ctx) => Funcs.Patches.sub_800E6D8(ctx);

    public static void sub_800E700(RecompContext ctx) => Funcs.Patches.sub_800E700(ctx);

    public static void sub_800E710(RecompContext ctx) => Funcs.Patches.sub_800E710(ctx);

    public static void sub_800E750(RecompContext ctx) => Funcs.Patches.sub_800E750(ctx);

    public static void sub_800E790(RecompContext ctx) => Funcs.Patches.sub_800E790(ctx);

    public static void sub_800E7D0(RecompContext ctx) => Funcs.Patches.sub_800E7D0(ctx);

    public static void sub_800E838(RecompContext ctx) => Funcs.Patches.sub_800E838(ctx);

    public static void sub_800E890(RecompContext ctx) => Funcs.Patches.sub_800E890(ctx);

    public static void sub_800E8AC(RecompContext ctx) => Funcs.Patches.sub_800E8AC(ctx);

    public static void sub_800E900(RecompContext ctx) => Funcs.Patches.sub_800E900(ctx);

    public static void sub_800E90C(RecompContext ctx) => Funcs.Patches.sub_800E90C(ctx);

    public static void sub_800E970(RecompContext ctx) => Funcs.Patches.sub_800E970(ctx);

    public static void sub_800E9A8(RecompContext ctx) => Funcs.Patches.sub_800E9A8(ctx);

    public static void sub_800E9E4(RecompContext ctx) => Funcs.Patches.sub_800E9E4(ctx);

    public static void sub_800E9FC(RecompContext ctx) => Funcs.Patches.sub_800E9FC(ctx);

    public static void sub_800EA44(RecompContext ctx) => Funcs.Patches.sub_800EA44(ctx);

    public static void sub_800EA84(RecompContext ctx) => Funcs.Patches.sub_800EA84(ctx);

    public static void sub_800EAE4(RecompContext ctx) => Funcs.Patches.sub_800EAE4(ctx);

    public static void sub_800EB24(RecompContext ctx) => Funcs.Patches.sub_800EB24(ctx);

    public static void sub_800EBBC(RecompContext ctx) => Funcs.Patches.sub_800EBBC(ctx);

    public static void sub_800EBC8(RecompContext ctx) => Funcs.Patches.sub_800EBC8(ctx);

    public static void sub_800EC28(RecompContext ctx) => Funcs.Patches.sub_800EC28(ctx);

    public static void sub_800EC68(RecompContext ctx) => Funcs.Patches.sub_800EC68(ctx);

    public static void sub_800EC74(RecompContext ctx) => Funcs.Patches.sub_800EC74(ctx);

    /// <summary>
    /// Despite the question-like name, EffectiveMoveHasSineWobble is a void forwarder like the
    /// rest. A caller expecting a yes or no must read it from ctx after the call, as left there by
    /// the Patches member.
    /// </summary>
    public static void EffectiveMoveHasSineWobble(RecompContext ctx) => Funcs.Patches.EffectiveMoveHasSineWobble(ctx);

    public static void sub_800EC94(RecompContext ctx) => Funcs.Patches.sub_800EC94(ctx);

    public static void sub_800ECA4(RecompContext ctx) => Funcs.Patches.sub_800ECA4(ctx);

    public static void sub_800ECB8(RecompContext ctx) => Funcs.Patches.sub_800ECB8(ctx);

    public static void sub_800ECD0(RecompContext ctx) => Funcs.Patches.sub_800ECD0(ctx);

    /// <summary>
    /// GetTrapEffect likewise returns nothing directly; its result can only be observed through ctx
    /// or other effects of Funcs.Patches.GetTrapEffect.
    /// </summary>
    public static void GetTrapEffect(RecompContext ctx) => Funcs.Patches.GetTrapEffect(ctx);

    public static void sub_800ECF8(RecompContext ctx) => Funcs.Patches.sub_800ECF8(ctx);

    public static void sub_800ED0C(RecompContext ctx) => Funcs.Patches.sub_800ED0C(ctx);

    public static void sub_800ED20(RecompContext ctx) => Funcs.Patches.sub_800ED20(ctx);

    public static void sub_800ED38(RecompContext ctx) => Funcs.Patches.sub_800ED38(ctx);

    public static void sub_800ED64(RecompContext ctx) => Funcs.Patches.sub_800ED64(ctx);

    public static void sub_800ED80(RecompContext ctx) => Funcs.Patches.sub_800ED80(ctx);

    public static void sub_800EDB0(RecompContext ctx) => Funcs.Patches.sub_800EDB0(ctx);

    public static void sub_800EDF0(RecompContext ctx) => Funcs.Patches.sub_800EDF0(ctx);

    public static void sub_800EE5C(RecompContext ctx) => Funcs.Patches.sub_800EE5C(ctx);

    public static void sub_800EEC8(RecompContext ctx) => Funcs.Patches.sub_800EEC8(ctx);

    public static void sub_800EEE0(RecompContext ctx) => Funcs.Patches.sub_800EEE0(ctx);

    public static void sub_800EEF8(RecompContext ctx) => Funcs.Patches.sub_800EEF8(ctx);

    public static void sub_800EF10(RecompContext ctx) => Funcs.Patches.sub_800EF10(ctx);

    public static void sub_800EF28(RecompContext ctx) => Funcs.Patches.sub_800EF28(ctx);

    public static void sub_800EF40(RecompContext ctx) => Funcs.Patches.sub_800EF40(ctx);

    public static void sub_800EF64(RecompContext ctx) => Funcs.Patches.sub_800EF64(ctx);

    public static void sub_800F034(RecompContext ctx) => Funcs.Patches.sub_800F034(ctx);

    public static void sub_800F078(RecompContext ctx) => Funcs.Patches.sub_800F078(ctx);

    public static void sub_800F094(RecompContext ctx) => Funcs.Patches.sub_800F094(ctx);

    public static void sub_800F0C0(RecompContext ctx) => Funcs.Patches.sub_800F0C0(ctx);

    public static void sub_800F0F4(RecompContext ctx) => Funcs.Patches.sub_800F0F4(ctx);

    public static void sub_800F13C(RecompContext ctx) => Funcs.Patches.sub_800F13C(ctx);

    public static void sub_800F15C(RecompContext ctx) => Funcs.Patches.sub_800F15C(ctx);

    public static void sub_800F18C(RecompContext ctx) => Funcs.Patches.sub_800F18C(ctx);

    public static void sub_800F19C(RecompContext ctx) => Funcs.Patches.sub_800F19C(ctx);

    /// <summary>
    /// OpenEffectFile and CloseEffectFile are not paired by this class. Calling one does not
    /// trigger or require the other at this layer.
    /// </summary>
    public static void OpenEffectFile(RecompContext ctx) => Funcs.Patches.OpenEffectFile(ctx);

    public static void CloseEffectFile(RecompContext ctx) => Funcs.Patches.CloseEffectFile(ctx);

    public static void GetSpriteById(RecompContext ctx) => Funcs.Patches.GetSpriteById(ctx);

    public static void GetFirstFreeSlot(RecompContext ctx) => Funcs.Patches.GetFirstFreeSlot(ctx);

    public static void GetNextStatusSymbol(RecompContext ctx) => Funcs.Patches.GetNextStatusSymbol(ctx);

    public static void StatusSymbolBitToIndex(RecompContext ctx) => Funcs.Patches.StatusSymbolBitToIndex(ctx);

    public static void UpdateStatusSprite(RecompContext ctx) => Funcs.Patches.UpdateStatusSprite(ctx);

    public static void DrawStatusSprite(RecompContext ctx) => Funcs.Patches.DrawStatusSprite(ctx);

    public static void LoadStatusGraphics(RecompContext ctx) => Funcs.Patches.LoadStatusGraphics(ctx);

    /// <summary>
    /// InitDungeonPokemonSprites and FreeDungeonPokemonSprites forward independently, and no flag
    /// here records whether init has run before free. Any such rule lives in Patches.
    /// </summary>
    public static void InitDungeonPokemonSprites(RecompContext ctx) => Funcs.Patches.InitDungeonPokemonSprites(ctx);

    public static void FreeDungeonPokemonSprites(RecompContext ctx) => Funcs.Patches.FreeDungeonPokemonSprites(ctx);

    public static void UpdateDungeonPokemonSprite(RecompContext ctx) => Funcs.Patches.UpdateDungeonPokemonSprite(ctx);

    public static void sub_800F794(RecompContext ctx) => Funcs.Patches.sub_800F794(ctx);

    public static void FrameUpdateDungeonStatusSprites(RecompContext ctx) => Funcs.Patches.FrameUpdateDungeonStatusSprites(ctx);

    public static void AddPokemonDungeonSprite(RecompContext ctx) => Funcs.Patches.AddPokemonDungeonSprite(ctx);

    public static void DeletePokemonDungeonSprite(RecompContext ctx) => Funcs.Patches.DeletePokemonDungeonSprite(ctx);

    /// <summary>
    /// UpdateDungeonPokemonSprite2 targets Funcs.Patches.UpdateDungeonPokemonSprite2, a different
    /// member from UpdateDungeonPokemonSprite. The two entries share nothing in this class.
    /// </summary>
    public static void UpdateDungeonPokemonSprite2(RecompContext ctx) => Funcs.Patches.UpdateDungeonPokemonSprite2(ctx);

    /// <summary>
    /// The _Async suffix changes nothing at this layer. The entry is an ordinary synchronous void
    /// method that returns as soon as the Patches member returns, and it hands back no Task to
    /// await.
    /// </summary>
    public static void ShowFriendAreasMap_Async(RecompContext ctx) => Funcs.Patches.ShowFriendAreasMap_Async(ctx);

    public static void ChooseLocation_Async(RecompContext ctx) => Funcs.Patches.ChooseLocation_Async(ctx);

    public static void ChooseAreaInLocation_Async(RecompContext ctx) => Funcs.Patches.ChooseAreaInLocation_Async(ctx);

    public static void FriendAreasMap_FadeOut_Async(RecompContext ctx) => Funcs.Patches.FriendAreasMap_FadeOut_Async(ctx);

    public static void InitMapLocations(RecompContext ctx) => Funcs.Patches.InitMapLocations(ctx);

    /// <summary>
    /// IsFriendAreaShownOnMap and GetChosenDirection below also return void. Their outcomes travel
    /// through ctx, not through a return value.
    /// </summary>
    public static void IsFriendAreaShownOnMap(RecompContext ctx) => Funcs.Patches.IsFriendAreaShownOnMap(ctx);

    public static void GetChosenDirection(RecompContext ctx) => Funcs.Patches.GetChosenDirection(ctx);

    public static void MoveToNewLocation_Async(RecompContext ctx) => Funcs.Patches.MoveToNewLocation_Async(ctx);

    public static void PrintFriendAreaNameInMap(RecompContext ctx) => Funcs.Patches.PrintFriendAreaNameInMap(ctx);

    public static void GetAreaMapPosition(RecompContext ctx) => Funcs.Patches.GetAreaMapPosition(ctx);

    public static void ShowWorldMap_Async(RecompContext ctx) => Funcs.Patches.ShowWorldMap_Async(ctx);

    public static void AnimateMonPath_Async(RecompContext ctx) => Funcs.Patches.AnimateMonPath_Async(ctx);

    public static void sub_8010494(RecompContext ctx) => Funcs.Patches.sub_8010494(ctx);

    public static void sub_801059C(RecompContext ctx) => Funcs.Patches.sub_801059C(ctx);

    /// <summary>
    /// CloseFiles and FriendAreasMap_CloseFiles further down are separate targets. The same split
    /// applies to UpdateBg and FriendAreasMap_UpdateBg, UpdateMonSpritePosition and
    /// FriendAreasMap_UpdateMonSpritePosition, and WorldMap_RunFrameActions and
    /// FriendAreasMap_RunFrameActions.
    /// </summary>
    public static void CloseFiles(RecompContext ctx) => Funcs.Patches.CloseFiles(ctx);

    public static void UpdateMonSpritePosition(RecompContext ctx) => Funcs.Patches.UpdateMonSpritePosition(ctx);

    public static void UpdateBg(RecompContext ctx) => Funcs.Patches.UpdateBg(ctx);

    /// <summary>
    /// nullsub_24 is forwarded like every other entry rather than having an empty body here.
    /// Whatever Funcs.Patches.nullsub_24 does still runs on each call.
    /// </summary>
    public static void nullsub_24(RecompContext ctx) => Funcs.Patches.nullsub_24(ctx);

    public static void FadeFromWorldMap_Async(RecompContext ctx) => Funcs.Patches.FadeFromWorldMap_Async(ctx);

    public static void ClearWindows(RecompContext ctx) => Funcs.Patches.ClearWindows(ctx);

    public static void WorldMap_RunFrameActions(RecompContext ctx) => Funcs.Patches.WorldMap_RunFrameActions(ctx);

    public static void FadeScreen(RecompContext ctx) => Funcs.Patches.FadeScreen(ctx);

    /// <summary>
    /// AnimateSprites here and AnimateSprites_08010F28 below bind to different Patches members. The
    /// suffix is part of the name and is not stripped or mapped to the plain name.
    /// </summary>
    public static void AnimateSprites(RecompContext ctx) => Funcs.Patches.AnimateSprites(ctx);

    public static void PrintDungeonName(RecompContext ctx) => Funcs.Patches.PrintDungeonName(ctx);

    public static void PrintDialogueMessage_Async(RecompContext ctx) => Funcs.Patches.PrintDialogueMessage_Async(ctx);

    public static void PlayerEnterDungeonPrompt_Async(RecompContext ctx) => Funcs.Patches.PlayerEnterDungeonPrompt_Async(ctx);

    public static void GetDungeonCoords(RecompContext ctx) => Funcs.Patches.GetDungeonCoords(ctx);

    public static void FriendAreasMap_InitGfx(RecompContext ctx) => Funcs.Patches.FriendAreasMap_InitGfx(ctx);

    public static void FriendAreasMap_CloseFiles(RecompContext ctx) => Funcs.Patches.FriendAreasMap_CloseFiles(ctx);

    public static void AnimateSprites_08010F28(RecompContext ctx) => Funcs.Patches.AnimateSprites_08010F28(ctx);

    public static void FriendAreasMap_UpdateBg(RecompContext ctx) => Funcs.Patches.FriendAreasMap_UpdateBg(ctx);

    public static void FriendAreasMap_HideTextWindowAndArrows(RecompContext ctx) => Funcs.Patches.FriendAreasMap_HideTextWindowAndArrows(ctx);

    /// <summary>
    /// FadeScreen_080111C4 forwards only to its own suffixed Patches member, never to the
    /// FadeScreen entry above. A change to one fade path does not reach the other through this
    /// class.
    /// </summary>
    public static void FadeScreen_080111C4(RecompContext ctx) => Funcs.Patches.FadeScreen_080111C4(ctx);

    public static void FriendAreasMap_UpdateMonSpritePosition(RecompContext ctx) => Funcs.Patches.FriendAreasMap_UpdateMonSpritePosition(ctx);

    public static void FriendAreasMap_ShowDirectionArrows(RecompContext ctx) => Funcs.Patches.FriendAreasMap_ShowDirectionArrows(ctx);

    public static void FriendAreasMap_PrintCurrAreaName(RecompContext ctx) => Funcs.Patches.FriendAreasMap_PrintCurrAreaName(ctx);

    public static void FriendAreasMap_PrintAvailableSubAreas(RecompContext ctx) => Funcs.Patches.FriendAreasMap_PrintAvailableSubAreas(ctx);

    public static void FriendAreasMap_RunFrameActions(RecompContext ctx) => Funcs.Patches.FriendAreasMap_RunFrameActions(ctx);

    /// <summary>
    /// The BGM and sound-effect entries from here to the end follow the same rule as every other
    /// entry: each passes ctx to its namesake and keeps no shared state in Funcs between calls.
    /// </summary>
    public static void PlayFriendAreasMapBGM(RecompContext ctx) => Funcs.Patches.PlayFriendAreasMapBGM(ctx);

    public static void PlayWorldMapBGM(RecompContext ctx) => Funcs.Patches.PlayWorldMapBGM(ctx);

    public static void FadeOutFriendAreasMapBGM(RecompContext ctx) => Funcs.Patches.FadeOutFriendAreasMapBGM(ctx);

    public static void FadeOutWorldMapBGM(RecompContext ctx) => Funcs.Patches.FadeOutWorldMapBGM(ctx);

    public static void PlayAcceptSoundEffect(RecompContext ctx) => Funcs.Patches.PlayAcceptSoundEffect(ctx);

    /// <summary>
    /// PlayCancelSoundEffect and PlayAcceptSoundEffect are independent. Calling one neither
    /// suppresses nor follows up the other at this layer.
    /// </summary>
    public static void PlayCancelSoundEffect(RecompContext ctx) => Funcs.Patches.PlayCancelSoundEffect(ctx);
}
