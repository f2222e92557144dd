/*
 * Routes each dungeon-input and leader-query entry point of the shared static Funcs class to the
 * Funcs.Patches member of the same name, handing over the RecompContext unchanged. Nothing is
 * stored here and no call order is imposed, so whatever the target does is all the caller gets.
 */
namespace RecompiledFuncs;

using LibRecomp;

public static partial class Funcs
{
    /// <summary>
    /// Funcs.Patches.DungeonHandlePlayerInput is looked up again on every call rather than captured
    /// once, so the entry reaches whatever that member holds at call time.
    /// </summary>
    public static void DungeonHandlePlayerInput(RecompContext ctx) => Funcs.Patches.DungeonHandlePlayerInput.Invoke(ctx);
    public static void TryCreateModeArrows(RecompContext ctx) => Funcs.Patches.TryCreateModeArrows.Invoke(ctx);
    public static void sub_805E738(RecompContext ctx) => Funcs.Patches.sub_805E738.Invoke(ctx);
    public static void sub_805E804(RecompContext ctx) => Funcs.Patches.sub_805E804.Invoke(ctx);
    public static void sub_805E874(RecompContext ctx) => Funcs.Patches.sub_805E874.Invoke(ctx);
    public static void sub_805EC2C(RecompContext ctx) => Funcs.Patches.sub_805EC2C.Invoke(ctx);
    public static void sub_805EC4C(RecompContext ctx) => Funcs.Patches.sub_805EC4C.Invoke(ctx);
    public static void CheckLeaderTile(RecompContext ctx) => Funcs.Patches.CheckLeaderTile.Invoke(ctx);
    public static void sub_805EF60(RecompContext ctx) => Funcs.Patches.sub_805EF60.Invoke(ctx);
    public static void sub_805EFB4(RecompContext ctx) => Funcs.Patches.sub_805EFB4.Invoke(ctx);
    public static void sub_805F02C(RecompContext ctx) => Funcs.Patches.sub_805F02C.Invoke(ctx);
    /// <summary>
    /// Both leader getters return void like every other entry, so any value they produce has to
    /// reach the caller through ctx or other shared state.
    /// </summary>
    public static void GetLeaderActionContainer(RecompContext ctx) => Funcs.Patches.GetLeaderActionContainer.Invoke(ctx);
    public static void GetLeaderActionId(RecompContext ctx) => Funcs.Patches.GetLeaderActionId.Invoke(ctx);
}
