using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Patches
    {
        /// <summary>
        /// The start of a routine that Funcs names and no file of the first commit holds: a call stops
        /// the game with an error naming the routine and the address it was called from.
        /// </summary>
        static Action<RecompContext> Missing(string name) => ctx =>
            throw new RecompError(name, ctx.R14 & ~1u, 0,
                $"{name}, called from 0x{ctx.R14 & ~1u:X8}, is missing from the first commit");
    }

    public static partial class Original
    {
        // A nullsub_N is a routine whose whole body is a return.
        public static void nullsub_39(RecompContext ctx) { }
        public static void nullsub_41(RecompContext ctx) { }
    }
}
