// Stand-in for the plant-scheme table of the heating-controller DLLs' native halves (not here):
// SetzeAnlagenFunktionsweise fills the function words bFktw1_gl and bFktw2_gl for a plant scheme,
// and the managed halves' predicates read single bits of them. NativeDll is the DLL's own name,
// given by each part's stand-in folder (stubs/mixedmode/<NNN>/).
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static int bFktw1_gl;
	internal static int bFktw2_gl;

	[DllImport(NativeDll)] internal static extern void SetzeAnlagenFunktionsweise(int anlage, int flag);
}
