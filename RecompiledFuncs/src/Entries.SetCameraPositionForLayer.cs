/*
 * Exposes a block of entry points on the static partial class Funcs. Each entry takes a
 * LibRecomp.RecompContext and passes it straight to the member of the same name under
 * Funcs.Patches by calling Invoke(ctx). No wrapper reads, changes or checks the context, keeps any
 * state, or returns a value. Everything a call does, including any result left for the caller,
 * happens inside the Patches target and through ctx. Funcs.Patches.X is evaluated on every call
 * rather than captured, so the work reached through an entry is whatever that member holds at call
 * time. This file enforces no order of calls among the entries.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        /// <summary>
        /// Every method below has this same shape. The public name and the Patches member name
        /// match exactly, and the context is the only argument passed on. When adding an entry,
        /// keep the two names identical, keep the single RecompContext parameter and keep the void
        /// return, so the new entry lines up with its siblings.
        /// </summary>
        public static void SetCameraPositionForLayer(LibRecomp.RecompContext ctx) {
            Funcs.Patches.SetCameraPositionForLayer.Invoke(ctx);
        }

        /// <summary>
        /// The sub_ name is used exactly as it stands. If Funcs.Patches.sub_80A4580 is renamed
        /// without updating this call, the file stops compiling. If this method is renamed, any
        /// caller bound to its name breaks.
        /// </summary>
        public static void sub_80A4580(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4580.Invoke(ctx);
        }

        public static void sub_80A4608(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4608.Invoke(ctx);
        }

        public static void sub_80A4620(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4620.Invoke(ctx);
        }

        /// <summary>
        /// The method is void, so nothing comes back from it directly. Any bounds the caller
        /// expects can reach it only through ctx or through state the Patches target writes.
        /// </summary>
        public static void GetDungeonBounds(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GetDungeonBounds.Invoke(ctx);
        }

        public static void sub_80A4660(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4660.Invoke(ctx);
        }

        public static void sub_80A46C0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A46C0.Invoke(ctx);
        }

        public static void sub_80A4720(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4720.Invoke(ctx);
        }

        public static void sub_80A4740(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4740.Invoke(ctx);
        }

        public static void sub_80A4764(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4764.Invoke(ctx);
        }

        public static void sub_80A49E8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A49E8.Invoke(ctx);
        }

        /// <summary>
        /// Nothing here pairs this entry with FreeGroundMapAction. Calling Free before Alloc, or
        /// calling Alloc twice, is passed through unchanged. Any guard against misuse has to sit in
        /// the Patches targets or in the callers.
        /// </summary>
        public static void AllocGroundMapAction(LibRecomp.RecompContext ctx) {
            Funcs.Patches.AllocGroundMapAction.Invoke(ctx);
        }

        public static void FreeGroundMapAction(LibRecomp.RecompContext ctx) {
            Funcs.Patches.FreeGroundMapAction.Invoke(ctx);
        }

        /// <summary>
        /// The forward is immediate and unconditional. There is no early return or state check, so
        /// every call reaches the Patches target whatever state ctx is in.
        /// </summary>
        public static void GroundMap_Reset(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMap_Reset.Invoke(ctx);
        }

        public static void sub_80A4B38(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4B38.Invoke(ctx);
        }

        public static void sub_80A4B54(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4B54.Invoke(ctx);
        }

        public static void GroundMap_GetStationScript(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMap_GetStationScript.Invoke(ctx);
        }

        public static void GroundMap_GetFirstStationScript(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMap_GetFirstStationScript.Invoke(ctx);
        }

        /// <summary>
        /// No try/catch surrounds the call. An exception thrown by Invoke therefore propagates
        /// unchanged to whoever called this entry.
        /// </summary>
        public static void GroundMap_ExecuteEvent(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMap_ExecuteEvent.Invoke(ctx);
        }

        public static void GroundMap_ExecuteStation(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMap_ExecuteStation.Invoke(ctx);
        }

        public static void GroundMap_ExecuteEnter(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMap_ExecuteEnter.Invoke(ctx);
        }

        public static void sub_80A4D14(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4D14.Invoke(ctx);
        }

        /// <summary>
        /// The wrapper holds no state of its own. Calling it repeatedly or re-entrantly adds
        /// nothing beyond what the Patches target and ctx carry.
        /// </summary>
        public static void GroundMapNotifyAll(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMapNotifyAll.Invoke(ctx);
        }

        public static void sub_80A4D48(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A4D48.Invoke(ctx);
        }

        /// <summary>
        /// The name suggests a lookup, but the signature cannot return one. Check the Patches
        /// target to see where in ctx, if anywhere, the result is written.
        /// </summary>
        public static void GetAdjustedGroundMap(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GetAdjustedGroundMap.Invoke(ctx);
        }

        public static void GroundMap_Select(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMap_Select.Invoke(ctx);
        }

        public static void GroundMap_SelectDungeon(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMap_SelectDungeon.Invoke(ctx);
        }

        public static void sub_80A5204(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A5204.Invoke(ctx);
        }

        public static void sub_80A56A0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A56A0.Invoke(ctx);
        }

        public static void sub_80A56C0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A56C0.Invoke(ctx);
        }

        public static void sub_80A56D8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A56D8.Invoke(ctx);
        }

        public static void sub_80A56F0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A56F0.Invoke(ctx);
        }

        public static void sub_80A5704(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A5704.Invoke(ctx);
        }

        public static void GetGroundMapID(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GetGroundMapID.Invoke(ctx);
        }

        public static void GetGroundConversionStruct(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GetGroundConversionStruct.Invoke(ctx);
        }

        public static void sub_80A5758(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A5758.Invoke(ctx);
        }

        public static void GetCurrentDungeonBounds(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GetCurrentDungeonBounds.Invoke(ctx);
        }

        public static void sub_80A579C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A579C.Invoke(ctx);
        }

        /// <summary>
        /// Keep mixed names like this one exactly, suffix included. The Patches member is resolved
        /// by the identical identifier at compile time.
        /// </summary>
        public static void CheckMapCollision_80A585C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CheckMapCollision_80A585C.Invoke(ctx);
        }

        public static void sub_80A58C8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A58C8.Invoke(ctx);
        }

        public static void sub_80A5934(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A5934.Invoke(ctx);
        }

        public static void sub_80A595C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A595C.Invoke(ctx);
        }

        public static void sub_80A5984(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A5984.Invoke(ctx);
        }

        public static void sub_80A59A0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A59A0.Invoke(ctx);
        }

        /// <summary>
        /// This method returns only when Invoke(ctx) returns; nothing is awaited or queued here. A
        /// caller that continues after it sees whatever Invoke left behind.
        /// </summary>
        public static void GroundMap_Action(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundMap_Action.Invoke(ctx);
        }

        public static void sub_80A59DC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A59DC.Invoke(ctx);
        }

        public static void sub_80A5E70(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A5E70.Invoke(ctx);
        }

        public static void sub_80A5E8C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A5E8C.Invoke(ctx);
        }

        public static void sub_80A5EBC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A5EBC.Invoke(ctx);
        }

        public static void sub_80A5EDC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A5EDC.Invoke(ctx);
        }

        /// <summary>
        /// Entries named nullsub_ still go through Invoke like every other entry. Nothing in this
        /// method skips the call, so the effect is decided entirely by the Patches member.
        /// </summary>
        public static void nullsub_121(LibRecomp.RecompContext ctx) {
            Funcs.Patches.nullsub_121.Invoke(ctx);
        }

        public static void nullsub_122(LibRecomp.RecompContext ctx) {
            Funcs.Patches.nullsub_122.Invoke(ctx);
        }

        /// <summary>
        /// The Select entries for map, weather, lives and objects all share the same one-line
        /// shape. This file makes no link between them.
        /// </summary>
        public static void GroundWeather_Select(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundWeather_Select.Invoke(ctx);
        }

        public static void sub_80A60C4(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A60C4.Invoke(ctx);
        }

        public static void nullsub_123(LibRecomp.RecompContext ctx) {
            Funcs.Patches.nullsub_123.Invoke(ctx);
        }

        public static void sub_80A60D8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A60D8.Invoke(ctx);
        }

        public static void sub_80A62D0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A62D0.Invoke(ctx);
        }

        public static void sub_80A62F0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A62F0.Invoke(ctx);
        }

        /// <summary>
        /// Callers reach this entry as Funcs.GroundSprite_Reset(ctx) on the static class, with no
        /// instance. Any per-call data therefore has to live in ctx.
        /// </summary>
        public static void GroundSprite_Reset(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundSprite_Reset.Invoke(ctx);
        }

        public static void sub_80A6460(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A6460.Invoke(ctx);
        }

        public static void sub_80A64A4(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A64A4.Invoke(ctx);
        }

        public static void sub_80A658C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A658C.Invoke(ctx);
        }

        public static void sub_80A65D8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A65D8.Invoke(ctx);
        }

        public static void sub_80A65E0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A65E0.Invoke(ctx);
        }

        public static void sub_80A65F0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A65F0.Invoke(ctx);
        }

        public static void sub_80A6688(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A6688.Invoke(ctx);
        }

        public static void SpriteHasPokemonSize_80A66A4(LibRecomp.RecompContext ctx) {
            Funcs.Patches.SpriteHasPokemonSize_80A66A4.Invoke(ctx);
        }

        public static void sub_80A66BC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A66BC.Invoke(ctx);
        }

        public static void sub_80A66D4(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A66D4.Invoke(ctx);
        }

        public static void sub_80A66F8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A66F8.Invoke(ctx);
        }

        public static void sub_80A671C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A671C.Invoke(ctx);
        }

        public static void IsOnscreen_80A675C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.IsOnscreen_80A675C.Invoke(ctx);
        }

        public static void sub_80A67CC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A67CC.Invoke(ctx);
        }

        public static void sub_80A68A0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A68A0.Invoke(ctx);
        }

        public static void sub_80A68E8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A68E8.Invoke(ctx);
        }

        public static void sub_80A68F8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A68F8.Invoke(ctx);
        }

        public static void sub_80A69FC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A69FC.Invoke(ctx);
        }

        /// <summary>
        /// Add and Delete are independent forwards. A Delete without a prior Add, or a duplicate
        /// Add, is not caught here.
        /// </summary>
        public static void GroundSprite_ExtendPaletteAdd(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundSprite_ExtendPaletteAdd.Invoke(ctx);
        }

        public static void GroundSprite_ExtendPaletteDelete(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundSprite_ExtendPaletteDelete.Invoke(ctx);
        }

        public static void sub_80A6CF4(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A6CF4.Invoke(ctx);
        }

        public static void sub_80A6E68(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A6E68.Invoke(ctx);
        }

        public static void sub_80A6E80(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A6E80.Invoke(ctx);
        }

        public static void sub_80A6EC8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A6EC8.Invoke(ctx);
        }

        public static void sub_80A6EFC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A6EFC.Invoke(ctx);
        }

        public static void sub_80A7040(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7040.Invoke(ctx);
        }

        public static void sub_80A7094(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7094.Invoke(ctx);
        }

        public static void sub_80A72B8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A72B8.Invoke(ctx);
        }

        public static void sub_80A7310(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7310.Invoke(ctx);
        }

        public static void sub_80A73EC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A73EC.Invoke(ctx);
        }

        public static void sub_80A7428(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7428.Invoke(ctx);
        }

        public static void sub_80A74E4(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A74E4.Invoke(ctx);
        }

        public static void sub_80A74F0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A74F0.Invoke(ctx);
        }

        public static void sub_80A7524(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7524.Invoke(ctx);
        }

        public static void sub_80A75CC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A75CC.Invoke(ctx);
        }

        public static void sub_80A7658(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7658.Invoke(ctx);
        }

        public static void sub_80A7664(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7664.Invoke(ctx);
        }

        public static void sub_80A7688(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7688.Invoke(ctx);
        }

        public static void sub_80A7714(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7714.Invoke(ctx);
        }

        public static void sub_80A7720(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7720.Invoke(ctx);
        }

        public static void sub_80A7744(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7744.Invoke(ctx);
        }

        public static void sub_80A7754(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7754.Invoke(ctx);
        }

        /// <summary>
        /// SetCurrentScriptFile, ResetCurrentScriptFile and ChangeScriptFile forward independently,
        /// and nothing here sequences them. If their Patches targets share a current script file,
        /// the order callers use decides what each call sees.
        /// </summary>
        public static void SetCurrentScriptFile(LibRecomp.RecompContext ctx) {
            Funcs.Patches.SetCurrentScriptFile.Invoke(ctx);
        }

        public static void ResetCurrentScriptFile(LibRecomp.RecompContext ctx) {
            Funcs.Patches.ResetCurrentScriptFile.Invoke(ctx);
        }

        public static void ChangeScriptFile(LibRecomp.RecompContext ctx) {
            Funcs.Patches.ChangeScriptFile.Invoke(ctx);
        }

        public static void GetGroundScript(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GetGroundScript.Invoke(ctx);
        }

        /// <summary>
        /// AllocGroundLives, DeleteGroundLives and FreeGroundLives are separate forwards with no
        /// checks between them. Delete or Free on lives that were never allocated is passed
        /// straight through.
        /// </summary>
        public static void AllocGroundLives(LibRecomp.RecompContext ctx) {
            Funcs.Patches.AllocGroundLives.Invoke(ctx);
        }

        public static void DeleteGroundLives(LibRecomp.RecompContext ctx) {
            Funcs.Patches.DeleteGroundLives.Invoke(ctx);
        }

        public static void FreeGroundLives(LibRecomp.RecompContext ctx) {
            Funcs.Patches.FreeGroundLives.Invoke(ctx);
        }

        public static void GroundLives_Select(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_Select.Invoke(ctx);
        }

        /// <summary>
        /// GroundLives_Cancel and the two CancelBlank entries each forward to their own Patches
        /// member. None of them falls back to another when called.
        /// </summary>
        public static void GroundLives_Cancel(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_Cancel.Invoke(ctx);
        }

        public static void GroundLives_CancelBlank_1(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_CancelBlank_1.Invoke(ctx);
        }

        public static void GroundLives_CancelBlank_2(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_CancelBlank_2.Invoke(ctx);
        }

        public static void sub_80A7AE8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7AE8.Invoke(ctx);
        }

        public static void sub_80A7B40(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7B40.Invoke(ctx);
        }

        public static void sub_80A7B94(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7B94.Invoke(ctx);
        }

        public static void sub_80A7DDC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A7DDC.Invoke(ctx);
        }

        public static void GroundLives_Add(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_Add.Invoke(ctx);
        }

        public static void GroundLives_Delete(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_Delete.Invoke(ctx);
        }

        public static void sub_80A86C8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A86C8.Invoke(ctx);
        }

        public static void sub_80A8750(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8750.Invoke(ctx);
        }

        public static void sub_80A87AC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A87AC.Invoke(ctx);
        }

        public static void sub_80A87E0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A87E0.Invoke(ctx);
        }

        public static void sub_80A882C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A882C.Invoke(ctx);
        }

        public static void sub_80A885C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A885C.Invoke(ctx);
        }

        public static void sub_80A88A0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A88A0.Invoke(ctx);
        }

        /// <summary>
        /// This is a plain forward like its neighbours. Whatever script runs does so inside Invoke,
        /// and control returns here only once Invoke finishes.
        /// </summary>
        public static void GroundLives_ExecuteScript(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_ExecuteScript.Invoke(ctx);
        }

        public static void _ExecutePlayerScript(LibRecomp.RecompContext ctx) {
            Funcs.Patches._ExecutePlayerScript.Invoke(ctx);
        }

        public static void sub_80A89AC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A89AC.Invoke(ctx);
        }

        public static void GroundLives_ExecutePlayerScriptActionLives(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_ExecutePlayerScriptActionLives.Invoke(ctx);
        }

        public static void sub_80A8A5C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8A5C.Invoke(ctx);
        }

        public static void sub_80A8ACC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8ACC.Invoke(ctx);
        }

        public static void GroundLivesNotifyAll(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLivesNotifyAll.Invoke(ctx);
        }

        /// <summary>
        /// The All variants take the same single context as the per-item entries. Any choice of
        /// which items are affected is made inside the Patches target, not by this wrapper.
        /// </summary>
        public static void GroundLivesCancelAll(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLivesCancelAll.Invoke(ctx);
        }

        public static void sub_80A8BBC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8BBC.Invoke(ctx);
        }

        public static void sub_80A8BD8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8BD8.Invoke(ctx);
        }

        public static void sub_80A8BFC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8BFC.Invoke(ctx);
        }

        public static void sub_80A8C2C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8C2C.Invoke(ctx);
        }

        public static void sub_80A8C4C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8C4C.Invoke(ctx);
        }

        /// <summary>
        /// GroundLives_IsStarterMon and IsStarterMonster each call their own Patches member.
        /// Neither is routed through the other in this file.
        /// </summary>
        public static void GroundLives_IsStarterMon(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_IsStarterMon.Invoke(ctx);
        }

        public static void IsStarterMonster(LibRecomp.RecompContext ctx) {
            Funcs.Patches.IsStarterMonster.Invoke(ctx);
        }

        public static void sub_80A8D20(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8D20.Invoke(ctx);
        }

        public static void sub_80A8D54(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8D54.Invoke(ctx);
        }

        public static void sub_80A8E9C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8E9C.Invoke(ctx);
        }

        public static void sub_80A8EC0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8EC0.Invoke(ctx);
        }

        public static void sub_80A8F50(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8F50.Invoke(ctx);
        }

        public static void sub_80A8F74(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8F74.Invoke(ctx);
        }

        public static void sub_80A8F9C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8F9C.Invoke(ctx);
        }

        public static void sub_80A8FD8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A8FD8.Invoke(ctx);
        }

        public static void sub_80A9028(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A9028.Invoke(ctx);
        }

        public static void sub_80A9050(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A9050.Invoke(ctx);
        }

        public static void sub_80A9090(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A9090.Invoke(ctx);
        }

        /// <summary>
        /// The name promises an id, but nothing is returned. The caller must read the value from
        /// ctx or from wherever the target stores it.
        /// </summary>
        public static void GetFriendAreaDialogueId(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GetFriendAreaDialogueId.Invoke(ctx);
        }

        public static void sub_80A90E8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A90E8.Invoke(ctx);
        }

        public static void sub_80A91A0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A91A0.Invoke(ctx);
        }

        public static void GetLivesCollision_80A92A0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GetLivesCollision_80A92A0.Invoke(ctx);
        }

        public static void sub_80A9344(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A9344.Invoke(ctx);
        }

        public static void sub_80A93F0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A93F0.Invoke(ctx);
        }

        public static void sub_80A9488(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A9488.Invoke(ctx);
        }

        public static void sub_80A95AC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A95AC.Invoke(ctx);
        }

        public static void sub_80A9750(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A9750.Invoke(ctx);
        }

        public static void sub_80A9F20(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A9F20.Invoke(ctx);
        }

        public static void sub_80A9F94(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80A9F94.Invoke(ctx);
        }

        public static void sub_80AA074(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AA074.Invoke(ctx);
        }

        public static void sub_80AA180(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AA180.Invoke(ctx);
        }

        public static void sub_80AA2BC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AA2BC.Invoke(ctx);
        }

        public static void sub_80AA3F8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AA3F8.Invoke(ctx);
        }

        public static void sub_80AA660(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AA660.Invoke(ctx);
        }

        public static void sub_80AA690(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AA690.Invoke(ctx);
        }

        public static void sub_80AA7B0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AA7B0.Invoke(ctx);
        }

        public static void sub_80AA8BC(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AA8BC.Invoke(ctx);
        }

        public static void sub_80AAAE8(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AAAE8.Invoke(ctx);
        }

        public static void sub_80AAF68(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AAF68.Invoke(ctx);
        }

        /// <summary>
        /// The CallbackLives entries run from here to CallbackLivesMoveRelative, and each is an
        /// ordinary static forward. Get/Set pairs such as GetDirection and SetDirection share no
        /// code in this file.
        /// </summary>
        public static void CallbackLivesGetIndex(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesGetIndex.Invoke(ctx);
        }

        public static void CallbackLivesGetSize(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesGetSize.Invoke(ctx);
        }

        public static void CallbackLivesSetHitboxPos(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSetHitboxPos.Invoke(ctx);
        }

        public static void CallbackLivesSetPositionBounds(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSetPositionBounds.Invoke(ctx);
        }

        public static void CallbackLivesGetHitboxCenter(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesGetHitboxCenter.Invoke(ctx);
        }

        public static void CallbackLivesMoveReal(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesMoveReal.Invoke(ctx);
        }

        public static void CallbackLivesGetPosHeightAndUnk(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesGetPosHeightAndUnk.Invoke(ctx);
        }

        public static void CallbackLivesSetPosHeight(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSetPosHeight.Invoke(ctx);
        }

        public static void CallbackLivesGetDirection(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesGetDirection.Invoke(ctx);
        }

        public static void CallbackLivesSetDirection(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSetDirection.Invoke(ctx);
        }

        public static void CallbackLivesSetEventIndex(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSetEventIndex.Invoke(ctx);
        }

        public static void CallbackLivesSetUnk_80AB194(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSetUnk_80AB194.Invoke(ctx);
        }

        public static void nullsub_211(LibRecomp.RecompContext ctx) {
            Funcs.Patches.nullsub_211.Invoke(ctx);
        }

        public static void CallbackLivesSpriteRelatedCheck_80AB1C0(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSpriteRelatedCheck_80AB1C0.Invoke(ctx);
        }

        public static void CallbackLivesSpriteRelated_80AB1E4(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSpriteRelated_80AB1E4.Invoke(ctx);
        }

        public static void CallbackLivesGetFlags(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesGetFlags.Invoke(ctx);
        }

        /// <summary>
        /// Set and Clear forward separately and take no parameter besides ctx. Any input such as a
        /// flag mask has to be placed in ctx, or in state the target reads, before the call.
        /// </summary>
        public static void CallbackLivesSetFlags(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSetFlags.Invoke(ctx);
        }

        public static void CallbackLivesClearFlags(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesClearFlags.Invoke(ctx);
        }

        public static void CallbackLivesSpriteRelated_80AB238(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesSpriteRelated_80AB238.Invoke(ctx);
        }

        public static void CallbackLivesMoveRelative(LibRecomp.RecompContext ctx) {
            Funcs.Patches.CallbackLivesMoveRelative.Invoke(ctx);
        }

        /// <summary>
        /// These entries are static and share one signature: a single RecompContext parameter and a
        /// void return. Any of them can be used as a method group wherever a handler of that shape
        /// is expected.
        /// </summary>
        public static void GroundLives_Action(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundLives_Action.Invoke(ctx);
        }

        public static void sub_80AB5A4(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AB5A4.Invoke(ctx);
        }

        public static void sub_80AB5D4(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80AB5D4.Invoke(ctx);
        }

        public static void sub_80ABA00(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80ABA00.Invoke(ctx);
        }

        public static void sub_80ABA7C(LibRecomp.RecompContext ctx) {
            Funcs.Patches.sub_80ABA7C.Invoke(ctx);
        }

        /// <summary>
        /// AllocGroundObjects, DeleteGroundObjects and FreeGroundObjects are separate forwards,
        /// like the lives entries, with no ordering checks.
        /// </summary>
        public static void AllocGroundObjects(LibRecomp.RecompContext ctx) {
            Funcs.Patches.AllocGroundObjects.Invoke(ctx);
        }

        public static void DeleteGroundObjects(LibRecomp.RecompContext ctx) {
            Funcs.Patches.DeleteGroundObjects.Invoke(ctx);
        }

        public static void FreeGroundObjects(LibRecomp.RecompContext ctx) {
            Funcs.Patches.FreeGroundObjects.Invoke(ctx);
        }

        /// <summary>
        /// More members of the partial class Funcs may be declared in other files. Adding an entry
        /// here only needs a Funcs.Patches member of the same name whose Invoke accepts the
        /// context.
        /// </summary>
        public static void GroundObject_Select(LibRecomp.RecompContext ctx) {
            Funcs.Patches.GroundObject_Select.Invoke(ctx);
        }
    }
}
