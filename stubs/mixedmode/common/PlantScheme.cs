// Stand-in for the plant-scheme table of the heating-controller DLLs' native halves (not here):
// SetzeAnlagenFunktionsweise fills the function words bFktw1_gl and bFktw2_gl for a plant scheme,
// and the managed halves' predicates read single bits of them. NativeHalf is the DLL's own name,
// given by each part's stand-in folder (stubs/mixedmode/<NNN>/). With them, the switching-time and
// tariff globals of the device objects that several of these native halves keep.
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static int bFktw1_gl;
	internal static int bFktw2_gl;
	internal static int g_intExtKurzAdap_140;
	internal static int g_intExtKurzAdap_150;
	internal static int g_intExtKurzAdap_160;
	internal static int g_intExtKurzAdap_170;
	internal static int g_intExtKurzAdap_180;
	internal static int g_intExtKurzAdap_190;
	internal static int g_intStartZeit_140;
	internal static int g_intStartZeit_150;
	internal static int g_intStartZeit_160;
	internal static int g_intStartZeit_170;
	internal static int g_intStartZeit_180;
	internal static int g_intStartZeit_190;
	internal static int g_intTarifUmSchaltung;
	internal static int g_intTarifUmSchaltung_140;
	internal static int g_intTarifUmSchaltung_150;
	internal static int g_intTarifUmSchaltung_160;
	internal static int g_intTarifUmSchaltung_170;
	internal static int g_intTarifUmSchaltung_180;
	internal static int g_intTarifUmSchaltung_190;

	[DllImport(NativeHalf)] internal static extern void SetzeAnlagenFunktionsweise(int anlage, int flag);
}
