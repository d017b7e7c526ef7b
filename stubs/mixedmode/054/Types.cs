// Stand-in for the native types of the mixed-mode DLL Zenvitec5576.dll that only its managed half
// names (the device objects, ranges and renamed list, string and ATL helper classes); not here.
// Opaque where the code only takes addresses or adds offsets; the fields are those the code reads by
// name, with the types their uses fix (a configuration block holds 8 groups of 3 bytes, a flag block
// 33 bits; the measure tables that the code indexes by group are pointers to their rows).
internal struct CObject5576 { }
internal struct CObject5576_160 { }
internal struct CObject5576_170 { }
internal struct CRange_130 { }
internal struct CRange_140 { }
internal struct CRange_150 { }
internal struct CRange_160 { }
internal struct CRange_170 { }
internal struct CZenvitec5576App { }

internal struct CXMLDBase
{
	internal int m_pDataSet;
}

internal struct cl { }
internal struct cm { }
internal struct dm { }
internal struct dn { }

internal unsafe struct CObject5576_130
{
	internal short m_Application;
	internal byte** g_CalculatedMeasures;
	internal int m_isBI;
	internal int m_isBN;
	internal int m_isIA;
	internal int m_isIE;
	internal int m_isNA;
	internal int m_isSLP;
	internal int m_isSP;
}

internal unsafe struct CObject5576_140
{
	internal short Anlage;
	internal short m_Anlage;
	internal short m_Application;
	internal byte anzschw;
	internal byte knbetrfst;
	internal byte konfModhv;
	internal byte snUe;
	internal int kanal1;
	internal int kanal2;
	internal int kanal3;
	internal int kanal4;
	internal int kanal5;
	internal int kanal6;
	internal int kanal9;
	internal byte** g_MeasureConf;
	internal byte** g_CalculatedMeasures;
	internal fixed byte g_Lockup_Measure[5];
	internal fixed byte g_Blocking_Comparison[5];
	internal fixed byte g_Frost_Message[5];
	internal fixed byte g_Frost_Indicator[5];
	internal fixed byte g_Max_Measure[5];
}

internal struct CObject5576_150
{
	internal short Anlage;
	internal int Variante;
	internal byte snA1;
	internal byte snC1;
	internal byte snPs2;
	internal int kanal1;
	internal int kanal2;
	internal int kanal3;
	internal int kanal4;
}

internal unsafe struct CObject5576_180
{
	internal short intAnlage_180;
	internal fixed byte ANL_konf_180[3];
	internal fixed byte HK_konf_180[3];
	internal fixed byte HK2_konf_180[3];
	internal fixed byte WW_konf_180[3];
}

internal unsafe struct CObject5576_190
{
	internal short intAnlage_180;
	internal int iKaskType_190;
	internal fixed byte AnlagenData[24];
	internal fixed byte KonfFlags[24];
	internal fixed byte ANL_konf_180[3];
	internal fixed byte HK_konf_180[3];
	internal fixed byte HK2_konf_180[3];
	internal fixed byte GlobaleUpKonfigFlags[5];
	internal fixed byte GlobaleMsKonfigFlags[5];
	internal fixed byte GlobaleMs2KonfigFlags[5];
	internal fixed byte GlobaleK1KonfigFlags[5];
	internal fixed byte GlobaleK2KonfigFlags[5];
	internal int HK1_konf;
	internal int HK2_konf;
	internal int HK3_konf;
	internal int HK4_konf;
	internal int HK5_konf;
	internal int K2_konf;
	internal int WW_konf;
}

namespace ATL
{
	internal struct ad { }

	internal unsafe struct dp
	{
		internal char* m_pszData;
	}
}

namespace ATL._ATL_SAFE_ALLOCA_IMPL
{
	internal unsafe struct af
	{
		internal struct CAtlSafeAllocBufferNode
		{
			internal CAtlSafeAllocBufferNode* m_pNext;
		}

		internal CAtlSafeAllocBufferNode* m_pHead;
	}
}
