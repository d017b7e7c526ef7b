// Stand-in for the native types of the mixed-mode DLL Zenvitec5575.dll that only its managed half
// names (the device objects and renamed list and string classes); not here. Opaque where the code only
// takes addresses or adds offsets; the fields are those the code reads by name, with the types and
// sizes their uses fix (a configuration block holds 8 groups of 3 bytes, a flag block 33 bits; the
// configuration groups that the code indexes are a pointer to them).
internal struct CObject5575 { }
internal struct CObject5575_130 { }
internal struct CObject5575_140 { }
internal struct ck { }
internal struct cl { }
internal struct dk { }
internal struct dl { }

namespace ATL
{
	internal struct ad { }
}

internal unsafe struct CObject5575_150
{
	internal short anlage;
	internal fixed byte axaufs[3];
	internal fixed byte oklappen[3];
	internal fixed byte klappen[3];
	internal fixed byte nKlapzu[3];
	internal int paletten20ft;
	internal int Pruefungen31;
	internal int Pruefungen32;
	internal int Pruefungen33;
	internal int Pruefungen34;
	internal int Pruefungen35;
	internal int Pruefungen36;
	internal int Pruefungen39;
}

internal unsafe struct CObject5575_170
{
	internal struct Vorgabe
	{
		internal fixed byte Q[3];
		internal fixed byte sQ[3];
	}

	internal Vorgabe* aVorgaben;
	internal fixed byte mQ1[5];
	internal fixed byte mQ2[5];
	internal fixed byte mSICH[5];
	internal fixed byte mZMQ[5];
	internal fixed byte mvd[5];
}

internal unsafe struct CObject5575_180
{
	internal short nAnlageType;
	internal int nModbusAnlageType;
	internal int nPIDAlgo;
	internal int nWindupLower;
	internal int nWindupUpper;
	internal int nBufRows;
	internal int nBufAdapt;
	internal int nCoolingFactor;
	internal int nFastUpDnMode;
	internal int nFastUpDnStep;
	internal fixed byte mConfRes[24];
}

internal unsafe struct CObject5575_190
{
	internal fixed byte mConfB[24];
	internal fixed byte mConfS[24];
	internal fixed byte mConfVisibility[5];
	internal fixed byte mConfVarNames[5];
	internal fixed byte mConfVarDesc[5];
	internal fixed byte mConfVarWert[5];
	internal fixed byte mConfDefaultValue[5];
}
