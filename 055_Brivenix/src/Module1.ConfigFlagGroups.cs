internal static partial class Module1
{

	/// <summary>
	/// Writes one bit of configuration block nConf, whose three bytes start at offset nConf*3+28;
	/// for example nConf 0 starts at 28 and nConf 6 at 46. A nonzero bSet goes to avk and zero goes
	/// to avj, with nBit narrowed to a byte.
	/// </summary>
	internal static unsafe void SetConfigBit(CObject5579* i, int nConf, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			avk(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
		}
		else
		{
			avj(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
		}
	}

	/// <summary>
	/// Reads from the same nConf*3+28 block through avi. GetFunctionAvailable reads offsets 37, 40,
	/// 43, 46 and 49 directly, which are blocks 3, 4, 5, 6 and 7 of this layout.
	/// </summary>
	internal static unsafe int GetConfigBit(CObject5579* i, int nConf, int nBit)
	{
		return avi(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
	}

	/// <summary>
	/// Flag groups 1 to 6 have fixed base offsets 58, 63, 68, 73, 75 and 76. The Read and Write
	/// loops below use bits 1..33, 1..31, 1..31, 1..12, 1..2 and 1..12 of them respectively, and no
	/// loop visits bit 0 of any group.
	/// </summary>
	internal static unsafe void SetFlagGroup1Bit(CObject5579* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			avk(i, (byte)nBit, (byte*)i + 58);
		}
		else
		{
			avj(i, (byte)nBit, (byte*)i + 58);
		}
	}

	internal static unsafe int GetFlagGroup1Bit(CObject5579* i, int nBit)
	{
		return avi(i, (byte)nBit, (byte*)i + 58);
	}

	internal static unsafe void SetFlagGroup2Bit(CObject5579* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			avk(i, (byte)nBit, (byte*)i + 63);
		}
		else
		{
			avj(i, (byte)nBit, (byte*)i + 63);
		}
	}

	internal static unsafe int GetFlagGroup2Bit(CObject5579* i, int nBit)
	{
		return avi(i, (byte)nBit, (byte*)i + 63);
	}

	internal static unsafe void SetFlagGroup3Bit(CObject5579* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			avk(i, (byte)nBit, (byte*)i + 68);
		}
		else
		{
			avj(i, (byte)nBit, (byte*)i + 68);
		}
	}

	internal static unsafe int GetFlagGroup3Bit(CObject5579* i, int nBit)
	{
		return avi(i, (byte)nBit, (byte*)i + 68);
	}

	internal static unsafe void SetFlagGroup4Bit(CObject5579* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			avk(i, (byte)nBit, (byte*)i + 73);
		}
		else
		{
			avj(i, (byte)nBit, (byte*)i + 73);
		}
	}

	internal static unsafe int GetFlagGroup4Bit(CObject5579* i, int nBit)
	{
		return avi(i, (byte)nBit, (byte*)i + 73);
	}

	internal static unsafe void SetFlagGroup5Bit(CObject5579* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			avk(i, (byte)nBit, (byte*)i + 75);
		}
		else
		{
			avj(i, (byte)nBit, (byte*)i + 75);
		}
	}

	internal static unsafe int GetFlagGroup5Bit(CObject5579* i, int nBit)
	{
		return avi(i, (byte)nBit, (byte*)i + 75);
	}

	internal static unsafe void SetFlagGroup6Bit(CObject5579* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			avk(i, (byte)nBit, (byte*)i + 76);
		}
		else
		{
			avj(i, (byte)nBit, (byte*)i + 76);
		}
	}

	internal static unsafe int GetFlagGroup6Bit(CObject5579* i, int nBit)
	{
		return avi(i, (byte)nBit, (byte*)i + 76);
	}

	/// <summary>
	/// Calls dfu once per bit and stores each result as bit 1 through 33 of group 1; any nonzero
	/// result sets the bit. The bound 33 matches WriteFlagGroup1, so changing one loop without the
	/// other puts the two out of step.
	/// </summary>
	internal static unsafe void ReadFlagGroup1(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			SetFlagGroup1Bit(i, bit, dfu(dataMngr));
			bit = bit + 1;
		} while (bit <= 33);
	}

	/// <summary>
	/// For each of bits 1..33, hands the bit value to dgb and then calls dfs with 1, giving 33
	/// dgb/dfs pairs in ascending bit order.
	/// </summary>
	internal static unsafe void WriteFlagGroup1(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, GetFlagGroup1Bit(i, bit));
			dfs(dataMngr, 1);
			bit = bit + 1;
		} while (bit <= 33);
	}

	/// <summary>
	/// Same pattern as ReadFlagGroup1 over 31 bits; the bound mirrors WriteFlagGroup2.
	/// </summary>
	internal static unsafe void ReadFlagGroup2(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			SetFlagGroup2Bit(i, bit, dfu(dataMngr));
			bit = bit + 1;
		} while (bit <= 31);
	}

	internal static unsafe void WriteFlagGroup2(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, GetFlagGroup2Bit(i, bit));
			dfs(dataMngr, 1);
			bit = bit + 1;
		} while (bit <= 31);
	}

	internal static unsafe void ReadFlagGroup3(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			SetFlagGroup3Bit(i, bit, dfu(dataMngr));
			bit = bit + 1;
		} while (bit <= 31);
	}

	internal static unsafe void WriteFlagGroup3(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, GetFlagGroup3Bit(i, bit));
			dfs(dataMngr, 1);
			bit = bit + 1;
		} while (bit <= 31);
	}

	/// <summary>
	/// Group 4 is read only as bits 1..12, and group 5 has its base just two bytes later at offset
	/// 75.
	/// </summary>
	internal static unsafe void ReadFlagGroup4(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			SetFlagGroup4Bit(i, bit, dfu(dataMngr));
			bit = bit + 1;
		} while (bit <= 12);
	}

	internal static unsafe void WriteFlagGroup4(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, GetFlagGroup4Bit(i, bit));
			dfs(dataMngr, 1);
			bit = bit + 1;
		} while (bit <= 12);
	}

	/// <summary>
	/// Group 5 is read and written as just two bits, 1 and 2.
	/// </summary>
	internal static unsafe void ReadFlagGroup5(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			SetFlagGroup5Bit(i, bit, dfu(dataMngr));
			bit = bit + 1;
		} while (bit <= 2);
	}

	internal static unsafe void WriteFlagGroup5(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, GetFlagGroup5Bit(i, bit));
			dfs(dataMngr, 1);
			bit = bit + 1;
		} while (bit <= 2);
	}

	internal static unsafe void ReadFlagGroup6(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			SetFlagGroup6Bit(i, bit, dfu(dataMngr));
			bit = bit + 1;
		} while (bit <= 12);
	}

	internal static unsafe void WriteFlagGroup6(CObject5579* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, GetFlagGroup6Bit(i, bit));
			dfs(dataMngr, 1);
			bit = bit + 1;
		} while (bit <= 12);
	}

	/// <summary>
	/// Emits three values derived from config 6 bits 2 and 3 and the short at offset 54, each
	/// followed by dfs(dataMngr, 1). Trace: with bit 2 set, bit 3 clear and the short at 2, it
	/// writes 1, 1, 0; with the short at 3 it writes 1, 1, 1; with bit 2 clear, only bit 3 can make
	/// the first value 1, and the other two are 0.
	/// </summary>
	internal static unsafe void WriteConfig6Flags(CObject5579* i, CDataManager* dataMngr)
	{
		int anyActive;
		if ((GetConfigBit(i, 6, 3) == 0) && (GetConfigBit(i, 6, 2) == 0))
		{
			anyActive = 0;
		}
		else
		{
			anyActive = 1;
		}
		dgb(dataMngr, anyActive);
		dfs(dataMngr, 1);
		int modeActive = 0;
		// The second and third values both require config 6 bit 2; bit 3 alone only affects the
		// first.
		if (GetConfigBit(i, 6, 2) != 0)
		{
			short mode = *(short*)((byte*)i + 54);
			if (mode == 2 || mode == 3)
			{
				modeActive = 1;
			}
		}
		dgb(dataMngr, modeActive);
		dfs(dataMngr, 1);
		int mode3Active;
		if ((GetConfigBit(i, 6, 2) != 0) && *(short*)((byte*)i + 54) == 3)
		{
			mode3Active = 1;
		}
		else
		{
			mode3Active = 0;
		}
		dgb(dataMngr, mode3Active);
		dfs(dataMngr, 1);
	}

	/// <summary>
	/// Writes 25 values, each followed by dfs(dataMngr, 1). The slot order is fixed and does not
	/// follow index order. Indices 6, 7, 10, 11 and 16 are each written twice, and three slots are
	/// the literal 0.
	/// </summary>
	internal static unsafe void WriteFunctionAvailability(CObject5579* i, CDataManager* dataMngr)
	{
		dgb(dataMngr, GetFunctionAvailable(i, 0));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 1));
		dfs(dataMngr, 1);
		dgb(dataMngr, 0);
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 6));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 7));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 8));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 9));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 10));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 11));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 16));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 4));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 5));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 15));
		dfs(dataMngr, 1);
		// GetFunctionAvailable has no case for 12 or 13, so these two slots always come out as 0.
		dgb(dataMngr, GetFunctionAvailable(i, 12));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 13));
		dfs(dataMngr, 1);
		dgb(dataMngr, 0);
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 2));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 3));
		dfs(dataMngr, 1);
		// Case 14 of GetFunctionAvailable is true for every H-type value. ANDing it with
		// IsAnlageTypeH on the same short at offset 52 therefore makes this slot equal to
		// IsAnlageTypeH alone.
		int available;
		if (GetFunctionAvailable(i, 14) != 0 && IsAnlageTypeH(i, *(short*)((byte*)i + 52)))
		{
			available = 1;
		}
		else
		{
			available = 0;
		}
		dgb(dataMngr, available);
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 6));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 7));
		dfs(dataMngr, 1);
		dgb(dataMngr, 0);
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 10));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 11));
		dfs(dataMngr, 1);
		dgb(dataMngr, GetFunctionAvailable(i, 16));
		dfs(dataMngr, 1);
	}

	/// <summary>
	/// Calls ayy with the short at offset 52 before anything else. Then, for each of the ints at
	/// offsets 80, 84, 88 and 92, it makes two passes of two slots. The fields at 80 and 84 use
	/// config 6 bit 5; those at 88 and 92 use config 5 bit 5.
	/// </summary>
	internal static unsafe void WriteCircuitStates(CObject5579* i, CDataManager* dataMngr)
	{
		ayy(i, *(short*)((byte*)i + 52));
		int state6 = GetConfigBit(i, 6, 5);
		for (int pass = 0; pass < 2; pass++)
		{
			// dgb is called only when the field is nonzero, but dfs(dataMngr, 1) runs either way,
			// so every pass calls dfs twice. Example: a nonzero field with state6 = 1 gives dgb
			// values 0, 1, 0, 1 over the two passes; a zero field gives no dgb call but still four
			// dfs calls.
			if (*(int*)((byte*)i + 80) != 0)
			{
				dgb(dataMngr, state6 == 0 ? 1 : 0);
			}
			dfs(dataMngr, 1);
			if (*(int*)((byte*)i + 80) != 0)
			{
				dgb(dataMngr, state6);
			}
			dfs(dataMngr, 1);
		}
		for (int pass = 0; pass < 2; pass++)
		{
			if (*(int*)((byte*)i + 84) != 0)
			{
				dgb(dataMngr, state6 == 0 ? 1 : 0);
			}
			dfs(dataMngr, 1);
			if (*(int*)((byte*)i + 84) != 0)
			{
				dgb(dataMngr, state6);
			}
			dfs(dataMngr, 1);
		}
		int state5 = GetConfigBit(i, 5, 5);
		for (int pass = 0; pass < 2; pass++)
		{
			if (*(int*)((byte*)i + 88) != 0)
			{
				dgb(dataMngr, state5 == 0 ? 1 : 0);
			}
			dfs(dataMngr, 1);
			if (*(int*)((byte*)i + 88) != 0)
			{
				dgb(dataMngr, state5);
			}
			dfs(dataMngr, 1);
		}
		for (int pass = 0; pass < 2; pass++)
		{
			if (*(int*)((byte*)i + 92) != 0)
			{
				dgb(dataMngr, state5 == 0 ? 1 : 0);
			}
			dfs(dataMngr, 1);
			if (*(int*)((byte*)i + 92) != 0)
			{
				dgb(dataMngr, state5);
			}
			dfs(dataMngr, 1);
		}
	}

	/// <summary>
	/// Writes ints from offsets 80..116 in three runs, each value followed by dfs(dataMngr, 1). The
	/// first two runs are identical (80, 84, 88, 92, 104, 108, 96), and each ends with
	/// dfs(dataMngr, 5). The third run replaces 80 and 84 with 112 and 116 and appends 100. The dfs
	/// arguments add up to 12, 12 and 8.
	/// </summary>
	internal static unsafe void WriteCircuitSettings(CObject5579* i, CDataManager* dataMngr)
	{
		ayy(i, *(short*)((byte*)i + 52));
		dgb(dataMngr, *(int*)((byte*)i + 80));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 84));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 88));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 92));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 104));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 108));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 96));
		dfs(dataMngr, 1);
		dfs(dataMngr, 5);
		dgb(dataMngr, *(int*)((byte*)i + 80));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 84));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 88));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 92));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 104));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 108));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 96));
		dfs(dataMngr, 1);
		// The third run has eight values and no trailing dfs(dataMngr, 5).
		dfs(dataMngr, 5);
		dgb(dataMngr, *(int*)((byte*)i + 112));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 116));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 88));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 92));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 104));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 108));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 96));
		dfs(dataMngr, 1);
		dgb(dataMngr, *(int*)((byte*)i + 100));
		dfs(dataMngr, 1);
	}

	/// <summary>
	/// Splits anlage into a tens digit (group) and a ones digit; the result is true for groups
	/// 1..25, that is 10..259. The uint cast folds the lower bound into one comparison: anlage 5
	/// gives group 0, and 0 - 1 = -1 is far above 24 as uint, so the result is false. 259 gives 24
	/// and passes; 260 gives 25 and fails.
	/// </summary>
	internal static unsafe bool IsKnownAnlage(CObject5579* i, int anlage)
	{
		return (uint)(anlage / 10 - 1) <= 24u;
	}

	/// <summary>
	/// True for 30..59 and 100..109, plus exactly 60 and 250, where variant 0 is required. Example:
	/// 60 is true, 63 is false.
	/// </summary>
	internal static unsafe bool IsAnlageTypeA(CObject5579* i, int anlage)
	{
		int group = anlage / 10;
		int variant = anlage - group * 10;
		switch (group)
		{
			case 3:
			case 4:
			case 5:
			case 10:
				return true;
			case 6:
			case 25:
				return variant == 0;
			default:
				return false;
		}
	}

	/// <summary>
	/// True for 50..59, 90..99, 120..139 and 210..219, plus exactly 60 and 250.
	/// </summary>
	internal static unsafe bool IsAnlageTypeB(CObject5579* i, int anlage)
	{
		int group = anlage / 10;
		int variant = anlage - group * 10;
		switch (group)
		{
			case 5:
			case 9:
			case 12:
			case 13:
			case 21:
				return true;
			case 6:
			case 25:
				return variant == 0;
			default:
				return false;
		}
	}

	/// <summary>
	/// False only when the ones digit is 0 and the tens digit is neither 2 nor 11: 30 is false,
	/// while 31, 20 and 110 are true. Negative values keep a negative nonzero remainder, so -31 is
	/// true.
	/// </summary>
	internal static unsafe bool IsAnlageTypeC(CObject5579* i, int anlage)
	{
		int group = anlage / 10;
		return !(anlage - group * 10 == 0 && group != 11 && group != 2);
	}

	/// <summary>
	/// True for ones digits 2, 4, 6 and 8. In C# the remainder keeps the sign, so -12 has variant
	/// -2 and is also true.
	/// </summary>
	internal static unsafe bool HasEvenVariant(CObject5579* i, int anlage)
	{
		int variant = anlage - anlage / 10 * 10;
		return variant != 0 && variant % 2 == 0;
	}

	/// <summary>
	/// Depends only on the tens digit: true for 70..99, 110..139 and 210..219.
	/// </summary>
	internal static unsafe bool IsAnlageTypeE(CObject5579* i, int anlage)
	{
		switch (anlage / 10)
		{
			case 7:
			case 8:
			case 9:
			case 11:
			case 12:
			case 13:
			case 21:
				return true;
			default:
				return false;
		}
	}

	internal static unsafe bool IsAnlage20(CObject5579* i, int anlage)
	{
		return anlage == 20;
	}

	internal static unsafe bool HasZP(CObject5579* i, int anlage)
	{
		return mitZP(anlage);
	}

	/// <summary>
	/// True for any value whose ones digit is 3 or 4, and for 17 and 18.
	/// </summary>
	internal static unsafe bool IsAnlageTypeH(CObject5579* i, int anlage)
	{
		int group = anlage / 10;
		int variant = anlage - group * 10;
		if (variant == 3 || variant == 4)
		{
			return true;
		}
		return group == 1 && (variant == 7 || variant == 8);
	}

	/// <summary>
	/// True for 15..19, 30..39, 50..59, 70..79, 91, 92 and 120..129.
	/// </summary>
	internal static unsafe bool IsAnlageTypeI(CObject5579* i, int anlage)
	{
		int group = anlage / 10;
		int variant = anlage - group * 10;
		switch (group)
		{
			case 3:
			case 5:
			case 7:
			case 12:
				return true;
			case 1:
				return variant >= 5;
			case 9:
				return variant >= 1 && variant <= 2;
			default:
				return false;
		}
	}

	/// <summary>
	/// True for 30..59 and exactly 60; 61 is false because group 6 falls to the default.
	/// </summary>
	internal static unsafe bool IsAnlageTypeJ(CObject5579* i, int anlage)
	{
		switch (anlage / 10)
		{
			case 3:
			case 4:
			case 5:
				return true;
			default:
				return anlage == 60;
		}
	}

	/// <summary>
	/// True for 15..19, 20..29, 31..39, 41..44, 51..52 and 70..99.
	/// </summary>
	internal static unsafe bool IsAnlageTypeK(CObject5579* i, int anlage)
	{
		int group = anlage / 10;
		int variant = anlage - group * 10;
		switch (group)
		{
			case 1:
				return variant >= 5;
			case 2:
				return true;
			case 3:
				return variant >= 1;
			case 4:
				return variant >= 1 && variant < 5;
			case 5:
				return variant >= 1 && variant <= 2;
			case 7:
			case 8:
			case 9:
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// True for 20..29, 41..44, 80..89, 95 and 96.
	/// </summary>
	internal static unsafe bool IsAnlageTypeL(CObject5579* i, int anlage)
	{
		int group = anlage / 10;
		int variant = anlage - group * 10;
		switch (group)
		{
			case 2:
				return true;
			case 4:
				return variant >= 1 && variant < 5;
			case 8:
				return true;
			case 9:
				return variant == 5 || variant == 6;
			default:
				return false;
		}
	}

	/// <summary>
	/// True exactly for 110, 113, 120, 130 and 210.
	/// </summary>
	internal static unsafe bool IsAnlageTypeM(CObject5579* i, int anlage)
	{
		int group = anlage / 10;
		int variant = anlage - group * 10;
		if (group == 11 && (variant == 0 || variant == 3))
		{
			return true;
		}
		return anlage == 120 || anlage == 130 || anlage == 210;
	}

	/// <summary>
	/// True exactly for 16, 18, 72, 82, 111, 112 and 114.
	/// </summary>
	internal static unsafe bool IsAnlageTypeN(CObject5579* i, int anlage)
	{
		int group = anlage / 10;
		int variant = anlage - group * 10;
		if (group == 1)
		{
			return variant == 6 || variant == 8;
		}
		if ((group == 7 || group == 8) && variant == 2)
		{
			return true;
		}
		return group == 11 && (variant == 1 || variant == 2 || variant == 4);
	}

	internal static unsafe bool IsAnlage45(CObject5579* i, int anlage)
	{
		return anlage == 45;
	}

	internal static unsafe bool IsAnlageTypeP(CObject5579* i, int anlage)
	{
		return IsAnlageTypeK(i, anlage) && (!IsAnlageTypeI(i, anlage) || IsAnlageTypeA(i, anlage));
	}

	internal static unsafe bool HasVariant9(CObject5579* i, int anlage)
	{
		return anlage - anlage / 10 * 10 == 9;
	}

	/// <summary>
	/// Reads the short at offset 52 and tests it, for most indices together with a single bit of
	/// config blocks 3..7 (offsets 37, 40, 43, 46, 49). Indices 12, 13 and anything above 16 hit
	/// the default and return 0; the result is always 0 or 1.
	/// </summary>
	internal static unsafe byte GetFunctionAvailable(CObject5579* i, byte nIndex)
	{
		short anlage = *(short*)((byte*)i + 52);
		bool available;
		switch (nIndex)
		{
			case 0:
				available = IsKnownAnlage(i, anlage) && avi(i, 2, (byte*)i + 46) != 0;
				break;
			case 1:
				available = IsAnlageTypeA(i, anlage) && avi(i, 2, (byte*)i + 43) != 0;
				break;
			case 2:
				available = IsAnlageTypeC(i, anlage) && avi(i, 1, (byte*)i + 40) != 0;
				break;
			case 3:
				available = IsAnlageTypeC(i, anlage) && avi(i, 2, (byte*)i + 40) != 0;
				break;
			case 4:
				available = IsKnownAnlage(i, anlage) && avi(i, 1, (byte*)i + 46) != 0;
				break;
			case 5:
				available = IsAnlageTypeA(i, anlage) && avi(i, 1, (byte*)i + 43) != 0;
				break;
			case 6:
				available = IsKnownAnlage(i, anlage);
				break;
			case 7:
				// Example: 120 is E-type but also M-type, so false; 70 is E-type and not M-type,
				// so true.
				available = IsAnlageTypeA(i, anlage) || (IsAnlageTypeE(i, anlage) && !IsAnlageTypeM(i, anlage));
				break;
			case 8:
				available = IsAnlageTypeH(i, anlage) || IsAnlageTypeB(i, anlage);
				break;
			case 9:
				available = IsAnlageTypeC(i, anlage) && avi(i, 5, (byte*)i + 40) != 0;
				break;
			case 10:
				available = IsKnownAnlage(i, anlage) && avi(i, 3, (byte*)i + 46) != 0;
				break;
			case 11:
				available = (IsAnlageTypeA(i, anlage) && avi(i, 3, (byte*)i + 43) != 0)
					|| (IsAnlageTypeE(i, anlage) && avi(i, 3, (byte*)i + 40) != 0);
				break;
			case 14:
				available = IsAnlageTypeH(i, anlage) || avi(i, 11, (byte*)i + 37) != 0;
				break;
			case 15:
				available = IsAnlageTypeB(i, anlage) && avi(i, 1, (byte*)i + 49) != 0;
				break;
			case 16:
				available = IsAnlageTypeB(i, anlage) && avi(i, 3, (byte*)i + 49) != 0;
				break;
			default:
				available = false;
				break;
		}
		return available ? (byte)1 : (byte)0;
	}

	/// <summary>
	/// Clears bits of config block 0 (offset 28) according to bgk(i, 0..14). Indices 0..5 map to
	/// bits 1..6, indices 6..11 to bits 8..13, and 12, 13, 14 to bits 15, 16, 17. Bits 0, 7 and 14
	/// are never touched. SetConfigBit here resolves to the CObject5579_130 overload, which uses
	/// ClearBit.
	/// </summary>
	internal static unsafe void ClearUnusedConfigBits(CObject5579_130* i)
	{
		if (bgk(i, 0) != 0)
		{
			SetConfigBit(i, 0, 1, 0);
		}
		if (bgk(i, 1) != 0)
		{
			SetConfigBit(i, 0, 2, 0);
		}
		if (bgk(i, 2) != 0)
		{
			SetConfigBit(i, 0, 3, 0);
		}
		if (bgk(i, 3) != 0)
		{
			SetConfigBit(i, 0, 4, 0);
		}
		if (bgk(i, 4) != 0)
		{
			SetConfigBit(i, 0, 5, 0);
		}
		if (bgk(i, 5) != 0)
		{
			SetConfigBit(i, 0, 6, 0);
		}
		if (bgk(i, 6) != 0)
		{
			SetConfigBit(i, 0, 8, 0);
		}
		if (bgk(i, 7) != 0)
		{
			SetConfigBit(i, 0, 9, 0);
		}
		if (bgk(i, 8) != 0)
		{
			SetConfigBit(i, 0, 10, 0);
		}
		if (bgk(i, 9) != 0)
		{
			SetConfigBit(i, 0, 11, 0);
		}
		if (bgk(i, 10) != 0)
		{
			SetConfigBit(i, 0, 12, 0);
		}
		if (bgk(i, 11) != 0)
		{
			SetConfigBit(i, 0, 13, 0);
		}
		// Bit 15 is also cleared when bit 14 of config 6 (offset 46) is set; bit 16 below is
		// cleared likewise for config 5 (offset 43).
		if (bgk(i, 12) != 0 || TestBit(i, 14, (byte*)i + 46) != 0)
		{
			SetConfigBit(i, 0, 15, 0);
		}
		if (bgk(i, 13) != 0 || TestBit(i, 14, (byte*)i + 43) != 0)
		{
			SetConfigBit(i, 0, 16, 0);
		}
		// When bgk(i, 14) is zero, bit 17 is still cleared in three cases: config 6 bit 16 or 17
		// is set; config 4 (offset 40) bit 14 is set while g_intStartZeit equals g_intStopZeit; or
		// g_intExtKurzAdap is nonzero. Only when none of these holds does the method return with
		// bit 17 kept.
		if (bgk(i, 14) == 0)
		{
			byte* conf6 = (byte*)i + 46;
			if (TestBit(i, 16, conf6) == 0 && TestBit(i, 17, conf6) == 0 && ((TestBit(i, 14, (byte*)i + 40) == 0 || g_intStartZeit != g_intStopZeit) && g_intExtKurzAdap == 0))
			{
				return;
			}
		}
		SetConfigBit(i, 0, 17, 0);
	}

	/// <summary>
	/// The byte index is nr &gt;&gt; 3 and the mask is 1 &lt;&lt; (nr % 8): nr 17 reads byte 2 with
	/// mask 0x02, and nr 14 reads byte 1 with mask 0x40. Returns 1 only when that bit is set. The
	/// index is not checked, so nr must stay inside the block xconf points at; a three-byte block
	/// holds bits 0..23.
	/// </summary>
	internal static unsafe int TestBit(CObject5579_130* i, byte nr, byte* xconf)
	{
		byte mask = (byte)(1 << (nr % 8));
		return (byte)(xconf[nr >> 3] & mask) == mask ? 1 : 0;
	}

	/// <summary>
	/// Uses the same byte and mask as TestBit; only the addressed bit changes.
	/// </summary>
	internal static unsafe void ClearBit(CObject5579_130* i, byte nr, byte* xconf)
	{
		byte mask = (byte)(1 << (nr % 8));
		xconf[nr >> 3] = (byte)(xconf[nr >> 3] & ~mask);
	}

	internal static unsafe void SetBit(CObject5579_130* i, byte nr, byte* xconf)
	{
		byte mask = (byte)(1 << (nr % 8));
		xconf[nr >> 3] = (byte)(xconf[nr >> 3] | mask);
	}

	/// <summary>
	/// Base config blocks sit at nConf*3+4, 24 bytes before the matching config block. nConf 7
	/// lands at 25, so its three bytes end just before 28, where config block 0 begins.
	/// </summary>
	internal static unsafe int GetBaseConfigBit(CObject5579_130* i, int nConf, int nBit)
	{
		return TestBit(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
	}

	/// <summary>
	/// Uses the same offsets as the CObject5579 overload, but sets or clears the bit with SetBit
	/// and ClearBit directly.
	/// </summary>
	internal static unsafe void SetConfigBit(CObject5579_130* i, int nConf, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			SetBit(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
		}
	}

	internal static unsafe int GetConfigBit(CObject5579_130* i, int nConf, int nBit)
	{
		return TestBit(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
	}

	/// <summary>
	/// Group offsets 58, 63 and 68 match the CObject5579 overloads, so both types use this layout
	/// for groups 1..3.
	/// </summary>
	internal static unsafe void SetFlagGroup1Bit(CObject5579_130* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			SetBit(i, (byte)nBit, (byte*)i + 58);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + 58);
		}
	}

	internal static unsafe int GetFlagGroup1Bit(CObject5579_130* i, int nBit)
	{
		return TestBit(i, (byte)nBit, (byte*)i + 58);
	}

	internal static unsafe void SetFlagGroup2Bit(CObject5579_130* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			SetBit(i, (byte)nBit, (byte*)i + 63);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + 63);
		}
	}

	internal static unsafe int GetFlagGroup2Bit(CObject5579_130* i, int nBit)
	{
		return TestBit(i, (byte)nBit, (byte*)i + 63);
	}

	internal static unsafe void SetFlagGroup3Bit(CObject5579_130* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			SetBit(i, (byte)nBit, (byte*)i + 68);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + 68);
		}
	}

	internal static unsafe int GetFlagGroup3Bit(CObject5579_130* i, int nBit)
	{
		return TestBit(i, (byte)nBit, (byte*)i + 68);
	}
}
