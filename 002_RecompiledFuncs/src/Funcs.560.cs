using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
}
