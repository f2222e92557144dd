using LibRecomp;

#pragma warning disable CS0649
#pragma warning disable CS8981
#pragma warning disable IDE0048
#pragma warning disable IDE1006
#pragma warning disable IDE0060

namespace RecompiledFuncs;

public static partial class Funcs {
}
