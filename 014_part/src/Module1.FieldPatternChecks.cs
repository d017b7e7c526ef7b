/*
 * Decides which input fields and settings apply to a heating plant scheme code, writes visibility
 * values into the data manager, and validates day entries in the day and holiday dialogs. A scheme
 * code is split into a tens group (code / 10) and a units digit (code - group * 10), and small
 * range predicates test those two parts. Flag predicates first call SetzeAnlagenFunktionsweise
 * with the code and config bit 18 at offset 41, then read the shared globals bFktw1_gl and
 * bFktw2_gl, so each test makes that call itself rather than trusting values left by an earlier
 * caller. IsFieldEnabled and the pattern predicates combine these tests with GetConfigBit reads
 * from the config blocks at offsets 35 to 50. The dialog exchange methods run MFC DDX first, then
 * a day range check whose upper bound depends on the selected month index.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe void WriteParameterValues(CObject5573_200* i, CDataManager* dataMngr)
	{
		// Prepares the parameters for the scheme code stored at offset 62 before anything is
		// written. After that the calls form a fixed positional sequence: each SetVisibleFlag is
		// followed by a skip of 1, and skips of 3 and 5 pass over entries that are left unchanged.
		// Adding, removing or reordering any call shifts which later entry every following value
		// lands in.
		PrepareAnlageParameters(i, *(short*)((byte*)i + 62));
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 84));
		SkipListNodes(dataMngr, 1);
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 92));
		SkipListNodes(dataMngr, 1);
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 100));
		SkipListNodes(dataMngr, 1);
		SkipListNodes(dataMngr, 3);
		// The flags at offsets 84, 92 and 100 are written a second time here in the same order as
		// the first block.
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 84));
		SkipListNodes(dataMngr, 1);
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 92));
		SkipListNodes(dataMngr, 1);
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 100));
		SkipListNodes(dataMngr, 1);
		SkipListNodes(dataMngr, 5);
		// The last block starts with offset 116 instead of 84 and ends with offset 104.
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 116));
		SkipListNodes(dataMngr, 1);
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 92));
		SkipListNodes(dataMngr, 1);
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 100));
		SkipListNodes(dataMngr, 1);
		SetVisibleFlag(dataMngr, *(int*)((byte*)i + 104));
		SkipListNodes(dataMngr, 1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRegularAnlage(CObject5573_200* i, int anlage)
	{
		// Example: code 19 gives group 1 and units 9, so it is rejected; codes 10 to 119 pass
		// except 19. A negative code gives group 0 or less and returns false.
		int num = anlage / 10;
		if (num < 1 || num > 11)
		{
			return false;
		}
		return num != 1 || anlage - num * 10 != 9;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialRangeA(CObject5573_200* i, int anlage)
	{
		// Groups 4 and 10 (codes 40 to 49 and 100 to 109) always match. In group 3 every code
		// matches except 35.
		int num = anlage / 10;
		switch (num)
		{
		case 4:
		case 10:
			return true;
		case 3:
			return anlage - num * 10 != 5;
		default:
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotBlockedCode(CObject5573_200* i, int anlage)
	{
		int num = anlage / 10;
		int num2 = anlage - num * 10;
		// Rejects units digit 0 unless the group is 2 or 11, so 30 is blocked while 20 and 110
		// pass. It also rejects 35.
		return !((num2 == 0 && num != 11 && num != 2) || (num == 3 && num2 == 5));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialRangeB(CObject5573_200* i, int anlage)
	{
		int num = anlage / 10;
		int num2 = anlage - num * 10;
		// Matches units 2, 4, 6 and 8 in any group. Units 9 matches only in groups 1 and 11 (codes
		// 19 and 119).
		if (num2 != 0 && num2 % 2 == 0)
		{
			return true;
		}
		return (num == 1 || num == 11) && num2 == 9;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStandardGroup(CObject5573_200* i, int anlage)
	{
		int num = anlage / 10;
		// Matches groups 7, 8 and 11 and the single code 19.
		return num switch
		{
			7 => true,
			8 => true,
			11 => true,
			1 => anlage - num * 10 == 9,
			_ => false,
		};
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlage20(CObject5573_200* i, int anlage)
	{
		return anlage == 20;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlag1Bit7(CObject5573_200* i, int anlage)
	{
		// Runs the shared flag computation for this code, then tests bit 0x80 of bFktw1_gl. The
		// other HasFlag and HasNoFlag helpers follow the same two steps with a different mask.
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		return (bFktw1_gl & 0x80u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlag1Bit9(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		return (bFktw1_gl & 0x200u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNoFlag1Mask3072(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		// True only when both bits of mask 0xC00 are clear.
		return (bFktw1_gl & 0xC00) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlag1Bit13(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		return (bFktw1_gl & 0x2000) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlag1Bit15(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		return (bFktw1_gl & 0x8000u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlag1Bit8(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		return (bFktw1_gl & 0x100u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlag2Bit0(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		return (bFktw2_gl & 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlag2Bit1(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		return (bFktw2_gl & 2) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldSkipWhenBit13(CObject5573_200* i, int anlage)
	{
		byte* s = (byte*)i + 41;
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, s));
		// Returns true when bit 0x2000 is set and either bit 0x200 is clear or the code falls in
		// IsSpecialRangeA.
		if ((bFktw1_gl & 0x2000) != 0)
		{
			SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, s));
			if ((bFktw1_gl & 0x200) == 0 || IsSpecialRangeA(i, anlage))
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlag2Bit4(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		return (bFktw2_gl & 0x10) != 0;
	}

	/// <summary>
	/// Returns 1 or 0 for a field index, using the scheme code at offset 62. Indices 12, 13 and
	/// anything above 14 reach the default and return 0. Example: code 45 with index 1 passes
	/// IsSpecialRangeA, so the result depends only on config bit 2 at offset 47.
	/// </summary>
	internal static unsafe byte IsFieldEnabled(CObject5573_200* i, byte nIndex)
	{
		int anlage = *(short*)((byte*)i + 62);
		bool enabled;
		switch (nIndex)
		{
		case 0:
			enabled = IsRegularAnlage(i, anlage) && GetConfigBit(i, 2, (byte*)i + 50) != 0;
			break;
		case 1:
			enabled = IsSpecialRangeA(i, anlage) && GetConfigBit(i, 2, (byte*)i + 47) != 0;
			break;
		case 5:
			enabled = IsSpecialRangeA(i, anlage) && GetConfigBit(i, 1, (byte*)i + 47) != 0;
			break;
		case 2:
			enabled = IsNotBlockedCode(i, anlage) && GetConfigBit(i, 1, (byte*)i + 44) != 0;
			break;
		case 3:
			enabled = IsNotBlockedCode(i, anlage) && GetConfigBit(i, 2, (byte*)i + 44) != 0;
			break;
		case 14:
			SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
			// Index 14 does not depend on the scheme group. It is enabled by flag bit 0x80 or by
			// config bit 11 at offset 41.
			enabled = (bFktw1_gl & 0x80) != 0 || GetConfigBit(i, 11, (byte*)i + 41) != 0;
			break;
		case 10:
			enabled = IsRegularAnlage(i, anlage) && GetConfigBit(i, 3, (byte*)i + 50) != 0;
			break;
		case 11:
			enabled = (IsSpecialRangeA(i, anlage) && GetConfigBit(i, 3, (byte*)i + 47) != 0)
				|| (IsStandardGroup(i, anlage) && GetConfigBit(i, 3, (byte*)i + 44) != 0);
			break;
		case 6:
			enabled = IsRegularAnlage(i, anlage);
			break;
		case 7:
			// Index 7 has no config bit check. A code in groups 7, 8 or 11, or the code 19, is
			// enabled only while flag bit 0x100 is clear.
			enabled = IsSpecialRangeA(i, anlage) || (IsStandardGroup(i, anlage) && !HasFlag1Bit8(i, anlage));
			break;
		case 8:
			enabled = HasFlag1Bit7(i, anlage);
			break;
		case 4:
			enabled = IsRegularAnlage(i, anlage) && GetConfigBit(i, 1, (byte*)i + 50) != 0;
			break;
		case 9:
			enabled = IsNotBlockedCode(i, anlage) && GetConfigBit(i, 5, (byte*)i + 44) != 0;
			break;
		default:
			enabled = false;
			break;
		}
		return enabled ? (byte)1 : (byte)0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGroupEleven(CObject5573_200* i, int anlage)
	{
		int num = anlage / 10;
		// Same membership as IsStandardGroup without groups 7 and 8: it matches group 11 (110 to
		// 119) and the code 19.
		if (num != 11 && (num != 1 || anlage - num * 10 != 9))
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternA(CObject5573_200* i, int anlage)
	{
		byte* p = (byte*)i + 50;
		// Ignores the scheme code. It requires bits 3 and 2 set and bit 11 clear at offset 50, and
		// bit 0 clear at offset 41.
		if (GetConfigBit(i, 3, p) != 0 && GetConfigBit(i, 2, p) != 0 && GetConfigBit(i, 11, p) == 0 && GetConfigBit(i, 0, (byte*)i + 41) == 0)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternB(CObject5573_200* i, int anlage)
	{
		byte* p = (byte*)i + 47;
		// Bit 2 may come from either the offset 50 block or the offset 47 block. Bit 3 and bit 11
		// are read only from offset 47.
		if (GetConfigBit(i, 3, p) != 0 && (GetConfigBit(i, 2, (byte*)i + 50) != 0 || GetConfigBit(i, 2, p) != 0) && GetConfigBit(i, 11, p) == 0 && GetConfigBit(i, 0, (byte*)i + 41) == 0)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternC(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		// The gate (bit 0x200 of bFktw1_gl clear, or bit 0x20 of bFktw2_gl set) is shared by
		// patterns C, F, G and I.
		if ((bFktw1_gl & 0x200) == 0 || (bFktw2_gl & 0x20) != 0)
		{
			byte* p = (byte*)i + 50;
			if (IsRegularAnlage(i, anlage) && GetConfigBit(i, 5, p) == 0 && GetConfigBit(i, 2, p) != 0 && GetConfigBit(i, 11, p) == 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternD(CObject5573_200* i, int analge)
	{
		byte* p = (byte*)i + 50;
		// The only pattern here that requires bit 5 at offset 50 to be set. Patterns C and F
		// require it clear.
		if (GetConfigBit(i, 5, p) != 0)
		{
			if (IsRegularAnlage(i, analge) && GetConfigBit(i, 11, p) == 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternE(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		// Has two ways to succeed. A regular code with bit 0x200 clear returns true at once.
		// Otherwise bit 0x20 of bFktw2_gl must be set and bit 11 at offset 50 clear. Example: with
		// 0x200 clear but code 19, the first branch fails and the second decides.
		if ((bFktw1_gl & 0x200) == 0 && IsRegularAnlage(i, anlage))
		{
			return true;
		}
		if ((bFktw2_gl & 0x20) == 0 || GetConfigBit(i, 11, (byte*)i + 50) != 0)
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternF(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		// Here bit 11 at offset 50 matters only when bit 0x200 is set.
		if ((bFktw1_gl & 0x200) == 0 || ((bFktw2_gl & 0x20) != 0 && GetConfigBit(i, 11, (byte*)i + 50) == 0))
		{
			if (IsRegularAnlage(i, anlage) && GetConfigBit(i, 5, (byte*)i + 50) == 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternG(CObject5573_200* i, int anlage)
	{
		if (GetConfigBit(i, 11, (byte*)i + 50) != 0)
		{
			SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
			// True only when bit 11 at offset 50 is set and the shared gate passes.
			if ((bFktw1_gl & 0x200) == 0 || (bFktw2_gl & 0x20) != 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternH(CObject5573_200* i, int anlage)
	{
		byte* p = (byte*)i + 50;
		if (GetConfigBit(i, 11, p) != 0 && GetConfigBit(i, 3, p) != 0)
		{
			byte* obj = (byte*)i + 41;
			SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, obj));
			// Uses the exact negation of G's flag gate (0x200 set and 0x20 clear), so for the same
			// flags G and H never both hold. H additionally needs bit 3 at offset 50 and bit 0 at
			// offset 41 clear.
			if ((bFktw1_gl & 0x200) != 0 && (bFktw2_gl & 0x20) == 0 && GetConfigBit(i, 0, obj) == 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternI(CObject5573_200* i, int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
		if ((bFktw1_gl & 0x200) == 0 || (bFktw2_gl & 0x20) != 0)
		{
			if (IsRegularAnlage(i, anlage) && GetConfigBit(i, 2, (byte*)i + 50) != 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternJ(CObject5573_200* i, int anlage)
	{
		// Uses the code at offset 60, not the argument. Bit 15 at offset 50 returns true at once.
		// Otherwise flag 0x1000, or flag 0x2000 together with IsStandardGroup, is needed.
		if (GetConfigBit(i, 15, (byte*)i + 50) == 0)
		{
			int currentAnlage = *(short*)((byte*)i + 60);
			byte* p = (byte*)i + 41;
			SetzeAnlagenFunktionsweise(currentAnlage, GetConfigBit(i, 18, p));
			if ((bFktw1_gl & 0x1000) == 0)
			{
				SetzeAnlagenFunktionsweise(currentAnlage, GetConfigBit(i, 18, p));
				if ((bFktw1_gl & 0x2000) == 0 || !IsStandardGroup(i, currentAnlage))
				{
					return false;
				}
			}
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternK(CObject5573_200* i, int anlage)
	{
		if (IsSpecialRangeA(i, anlage))
		{
			// Needs an IsSpecialRangeA code and bit 2 set in either the offset 47 or the offset 50
			// block.
			if (GetConfigBit(i, 2, (byte*)i + 47) != 0 || GetConfigBit(i, 2, (byte*)i + 50) != 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternL(CObject5573_200* i, int anlage)
	{
		// Ignores the scheme code. It matches only when bit 2 is clear in both blocks and bit 9 at
		// offset 47 is set.
		if (GetConfigBit(i, 2, (byte*)i + 50) == 0)
		{
			byte* p = (byte*)i + 47;
			if (GetConfigBit(i, 2, p) == 0 && GetConfigBit(i, 9, p) != 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternM(CObject5573_200* i, int anlage)
	{
		// Tests the code at offset 60 and ignores the argument.
		short currentAnlage = *(short*)((byte*)i + 60);
		if (IsNotBlockedCode(i, currentAnlage) && GetConfigBit(i, 1, (byte*)i + 44) != 0)
		{
			SetzeAnlagenFunktionsweise(currentAnlage, GetConfigBit(i, 18, (byte*)i + 41));
			if ((bFktw1_gl & 0x100) == 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternN(CObject5573_200* i, int anlage)
	{
		short currentAnlage = *(short*)((byte*)i + 60);
		// Codes outside IsStandardGroup must first show flag 0x2000, config bit 13 at offset 35,
		// or flag bit 0x20 of bFktw2_gl. Standard group codes skip straight to the bit 1 and flag
		// 0x100 test.
		if (!IsStandardGroup(i, currentAnlage))
		{
			SetzeAnlagenFunktionsweise(currentAnlage, GetConfigBit(i, 18, (byte*)i + 41));
			if ((bFktw1_gl & 0x2000) == 0 && GetConfigBit(i, 13, (byte*)i + 35) == 0 && (bFktw2_gl & 0x20) == 0)
			{
				return false;
			}
		}
		if (GetConfigBit(i, 1, (byte*)i + 44) != 0)
		{
			SetzeAnlagenFunktionsweise(currentAnlage, GetConfigBit(i, 18, (byte*)i + 41));
			if ((bFktw1_gl & 0x100) == 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternO(CObject5573_200* i, int anlage)
	{
		// The argument is tested with IsSpecialRangeB, while the flag and group checks use the
		// code at offset 60.
		if (IsSpecialRangeB(i, anlage))
		{
			short currentAnlage = *(short*)((byte*)i + 60);
			SetzeAnlagenFunktionsweise(currentAnlage, GetConfigBit(i, 18, (byte*)i + 41));
			if ((bFktw1_gl & 0x2000) != 0 || IsStandardGroup(i, currentAnlage))
			{
				if (GetConfigBit(i, 5, (byte*)i + 44) != 0)
				{
					return true;
				}
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternP(CObject5573_200* i, int anlage)
	{
		int currentAnlage = *(short*)((byte*)i + 60);
		// The block check uses the code at offset 60, but the flags are computed for the argument.
		if (IsNotBlockedCode(i, currentAnlage))
		{
			SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
			if ((bFktw2_gl & 0x10) == 0)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternQ(CObject5573_200* i, int anlage)
	{
		byte* p = (byte*)i + 44;
		// When bits 3 and 20 at offset 44 are both clear, bit 3 at offset 50 and flag 0x2000 must
		// stand in for them. Every path that gets past this still ends with bit 0 at offset 41
		// having to be clear.
		if (GetConfigBit(i, 3, p) == 0 && GetConfigBit(i, 20, p) == 0)
		{
			if (GetConfigBit(i, 3, (byte*)i + 50) == 0)
			{
				return false;
			}
			SetzeAnlagenFunktionsweise(anlage, GetConfigBit(i, 18, (byte*)i + 41));
			if ((bFktw1_gl & 0x2000) == 0)
			{
				return false;
			}
		}
		return GetConfigBit(i, 0, (byte*)i + 41) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPatternR(CObject5573_200* i, int anlage)
	{
		// Besides the config bits, this also depends on the global g_intLeistungGrenzWertHk_200
		// being 0.
		if (GetConfigBit(i, 11, (byte*)i + 50) != 0 && (GetConfigBit(i, 13, (byte*)i + 41) != 0 || GetConfigBit(i, 12, (byte*)i + 38) != 0) && g_intLeistungGrenzWertHk_200 == 0)
		{
			return true;
		}
		return false;
	}

	internal static unsafe void ExchangeDayDialogData(CSetDayDlg* i, CDataExchange* pDX)
	{
		int* month = (int*)((byte*)i + 116);
		DDX_CBIndex(pDX, 5011, month);
		int* day = (int*)((byte*)i + 120);
		DDX_Text(pDX, 5001, day);
		DDX_Text(pDX, 1000, (NativeValue*)((byte*)i + 124));
		// The day limit is chosen from the zero-based combo index: index 1 allows 29, indices 3,
		// 5, 8 and 10 allow 30, and every other index, including an unselected -1, allows 31.
		// Example: index 3 gives num2 2 and a limit of 30.
		int num = 31;
		int num2 = *month - 1;
		switch (num2)
		{
		case 0:
			num = 29;
			break;
		case 2:
		case 4:
		case 7:
		case 9:
			num = 30;
			break;
		}
		// Runs after the DDX calls, so the value read is the day just taken from control 5001.
		DDV_myMinMaxInt(pDX, *day, 1, num);
	}

	internal static unsafe void InvokeFerienDialogBase(CSetFerienDlg* i)
	{
		// Forwards to OnDialogClose by casting the dialog pointer to its CDialog base.
		OnDialogClose((CDialog*)i);
	}

	internal static unsafe void ExchangeFerienDialogData(CSetFerienDlg* i, CDataExchange* pDX)
	{
		DDX_CBIndex(pDX, 5012, (int*)((byte*)i + 116));
		DDX_CBIndex(pDX, 5011, (int*)((byte*)i + 120));
		DDX_Text(pDX, 5001, (int*)((byte*)i + 124));
		DDX_Text(pDX, 5002, (int*)((byte*)i + 128));
		// The day at offset 124 (control 5001) is checked against the month index at offset 120
		// (combo 5011), using the same index-to-limit table as the day dialog.
		int num = 31;
		int num2 = *(int*)((byte*)i + 120) - 1;
		switch (num2)
		{
		case 0:
			num = 29;
			break;
		case 2:
		case 4:
		case 7:
		case 9:
			num = 30;
			break;
		}
		DDV_myMinMaxInt(pDX, *(int*)((byte*)i + 124), 1, num);
		// The day at offset 128 (control 5002) is checked against the month index at offset 116
		// (combo 5012).
		int num3 = 31;
		int num4 = *(int*)((byte*)i + 116) - 1;
		switch (num4)
		{
		case 0:
			num3 = 29;
			break;
		case 2:
		case 4:
		case 7:
		case 9:
			num3 = 30;
			break;
		}
		DDV_myMinMaxInt(pDX, *(int*)((byte*)i + 128), 1, num3);
	}

	internal static unsafe void InvokeFerienDialog130Base(CSetFerienDlg_130* i)
	{
		// Same forwarding as InvokeFerienDialogBase, for the other holiday dialog type.
		OnDialogClose((CDialog*)i);
	}
}
