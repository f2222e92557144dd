/*
 * Provides a RegisterFunctions whose body is empty, so it adds nothing to the jump table.
 */
namespace RecompiledFuncs;
public static class Cache {
    public static partial class Original {
        public static void RegisterFunctions(AGBModern.Memory memory, LibRecomp.JumpTable jtbl) {
            
        }
    }
}
