// Stand-in for the native types of the mixed-mode DLL Zenvitec5579.dll that only its managed half
// names (the device objects and renamed list, string and ATL helper classes); not here. Opaque where
// the code only takes addresses or adds offsets; the fields are those the code reads by name, with the
// types and sizes their uses fix (a configuration block holds 8 groups of 3 bytes, a flag block 33
// bits).
internal struct CObject5579 { }
internal struct CObject5579_130 { }
internal struct CObject5579_140 { }
internal struct CObject5579_150 { }
internal struct CObject5579_160 { }
internal struct CObject5579_170 { }

internal unsafe struct CObject5579_180
{
	internal int g_intClient;
	internal fixed byte g_cArrKlingelkombinationen[3];
	internal fixed byte g_cArrKlingelkombinationen2[3];
	internal fixed byte g_cArrKlingelkombinationen3[3];
	internal fixed byte g_cArrKlingelkombinationen4[3];
	internal fixed byte g_cArrKlingelkombinationen6[3];
}

internal unsafe struct CObject5579_190
{
	internal int g_intClient;
	internal int g_intOnOff;
	internal fixed byte g_byInit[24];
	internal fixed byte g_byInitValues[24];
	internal fixed byte g_byOuttemps[3];
	internal fixed byte g_byFav1su[3];
	internal fixed byte g_byWrdfaver[3];
	internal fixed byte g_byCtlBv[5];
	internal fixed byte g_byCtlBv2[5];
	internal fixed byte g_byAev[5];
	internal fixed byte g_byDev[5];
	internal fixed byte g_byNev[5];
	internal fixed byte g_byKev[5];
	internal int g_intVh1g_mu1;
	internal int g_intVh1g_mu2;
	internal int g_intVh1g_mu1g;
	internal int g_intVh1g_mu2g;
	internal int g_intVh2g_mu1;
	internal int g_intVh2g_mu2;
	internal int g_intVh2g_mu1g;
	internal int g_intVh2g_mu2g;
	internal int g_avgWerte_Vorlauf_Soll;
	internal int g_intSolltWrdfa;
	internal int g_intSolltWrdfbg1;
	internal int g_intSolltWrdfbg2;
	internal int g_intSolltWrdfb;
	internal int g_intVThermAntrEin;
}
internal struct cm { }
internal struct cn { }
internal struct dm { }
internal struct dn { }

namespace ATL
{
	internal struct ad { }
	internal struct dp { }
}

namespace ATL._ATL_SAFE_ALLOCA_IMPL
{
	internal struct af
	{
		internal struct CAtlSafeAllocBufferNode { }
	}
}
