/*
 * Forwards the main-menu and dungeon-menu entry points of the shared static Funcs class to the
 * same-named Funcs.Patches members, passing the RecompContext unchanged and returning nothing.
 */
namespace RecompiledFuncs;

using LibRecomp;

public static partial class Funcs
{
    public static void ShowMainMenu(RecompContext ctx) => Funcs.Patches.ShowMainMenu.Invoke(ctx);
    /// <summary>
    /// The show and print entries are separate forwarders, so calling one never triggers the other.
    /// </summary>
    public static void PrintOnMainMenu(RecompContext ctx) => Funcs.Patches.PrintOnMainMenu.Invoke(ctx);
    public static void DungeonGiveNameToRecruitedMon(RecompContext ctx) => Funcs.Patches.DungeonGiveNameToRecruitedMon.Invoke(ctx);
    public static void CreateDungeonMenuSubWindow(RecompContext ctx) => Funcs.Patches.CreateDungeonMenuSubWindow.Invoke(ctx);
    public static void sub_805FD3C(RecompContext ctx) => Funcs.Patches.sub_805FD3C.Invoke(ctx);
    public static void ShowDungeonItemsMenu(RecompContext ctx) => Funcs.Patches.ShowDungeonItemsMenu.Invoke(ctx);
    public static void PrintOnDungeonItemsMenu(RecompContext ctx) => Funcs.Patches.PrintOnDungeonItemsMenu.Invoke(ctx);
}
