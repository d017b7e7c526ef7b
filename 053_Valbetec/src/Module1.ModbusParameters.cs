/*
 * Turns the state of a CObject5575_180 into a flat sequence of Modbus values, answers yes/no
 * questions about its anlage number, and reads, sets and clears single bits in the configuration
 * byte arrays of a CObject5575_190. The Add… methods push each value with AppendModbusData,
 * followed by AppendModbusCount. A value's place in the sequence is its only identity, so moving a
 * call shifts every later value. Most blockAnlage predicates split the anlage into a tens group
 * and a units digit. StandardParaResNum combines those predicates with bjw results, and
 * AddPIDPara4Modbus emits the outcomes.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Emits three 0/1 values, each paired with a count of 1. The conditions nest: the third needs
	/// nPIDAlgo 3 and a nonzero bkb(i, 6, 2), which also makes the second 1, which in turn makes
	/// the first 1. The only possible outputs are therefore 000, 100, 110 and 111.
	/// </summary>
	internal unsafe static void StandardParaDaten(CObject5575_180* i, CDataManager* dataMngr)
	{
		int num;
		if (Module1.bkb(i, 6, 3) == 0 && Module1.bkb(i, 6, 2) == 0)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		Module1.AppendModbusData(dataMngr, num);
		Module1.AppendModbusCount(dataMngr, 1);
		int num2;
		if (Module1.bkb(i, 6, 2) != 0 && (i->nPIDAlgo == 2 || i->nPIDAlgo == 3))
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		Module1.AppendModbusData(dataMngr, num2);
		Module1.AppendModbusCount(dataMngr, 1);
		int num3;
		if (Module1.bkb(i, 6, 2) != 0 && i->nPIDAlgo == 3)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		Module1.AppendModbusData(dataMngr, num3);
		Module1.AppendModbusCount(dataMngr, 1);
	}

	/// <summary>
	/// Emits 25 values, each followed by a count of 1, mostly StandardParaResNum results for
	/// nAnlageType. Slots 3, 16, 19 and 22 are fixed zeros. Indexes 6, 7, 10, 11 and 16 are sent
	/// twice, so removing or moving one call shifts every later slot.
	/// </summary>
	internal unsafe static void AddPIDPara4Modbus(CObject5575_180* i, CDataManager* dataMngr)
	{
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 0));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 1));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, 0);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 6));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 7));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 8));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 9));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 10));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 11));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 16));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 4));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 5));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 15));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 12));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 13));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, 0);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 2));
		Module1.AppendModbusCount(dataMngr, 1);
		// This slot is 1 if index 3 is set, or if index 14 is set and blockAnlageSomething6 also
		// accepts nModbusAnlageType. Index 14 already tests blockAnlageSomething6 on nAnlageType,
		// so the second path needs both fields in that group.
		byte selfAdapt = Module1.StandardParaResNum(i, 3);
		if (selfAdapt != 0 || (Module1.StandardParaResNum(i, 14) != 0 && Module1.blockAnlageSomething6(i, i->nModbusAnlageType)))
		{
			Module1.AppendModbusData(dataMngr, 1);
		}
		else
		{
			Module1.AppendModbusData(dataMngr, 0);
		}
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, 0);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 6));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 7));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, 0);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 10));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 11));
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, Module1.StandardParaResNum(i, 16));
		Module1.AppendModbusCount(dataMngr, 1);
	}

	/// <summary>
	/// Emits four blocks of two pairs each, for nBufRows, nBufAdapt, nWindupLower and nWindupUpper
	/// in that order. When the block's field is nonzero, each pair appends the inverse of a status
	/// (1 when it is 0, else 0) and then the status itself. The two counts of 1 sit outside the
	/// ifs, so the count calls total 16 whatever the fields hold.
	/// </summary>
	internal unsafe static void AddDLeanPara4Modbus(CObject5575_180* i, CDataManager* dataMngr)
	{
		Module1.CheckAnlage(i, i->nModbusAnlageType);
		// Status for the first two blocks; the windup blocks use bkb(i, 5, 5) instead. A nonzero
		// status other than 1 goes out unchanged in the second slot, while its inverse is 0.
		int klemmenStatus = Module1.bkb(i, 6, 5);
		for (uint num = 2u; num > 0u; num -= 1u)
		{
			if (i->nBufRows != 0)
			{
				int num2;
				if (klemmenStatus == 0)
				{
					num2 = 1;
				}
				else
				{
					num2 = 0;
				}
				Module1.AppendModbusData(dataMngr, num2);
			}
			Module1.AppendModbusCount(dataMngr, 1);
			if (i->nBufRows != 0)
			{
				Module1.AppendModbusData(dataMngr, klemmenStatus);
			}
			Module1.AppendModbusCount(dataMngr, 1);
		}
		for (uint num3 = 2u; num3 > 0u; num3 -= 1u)
		{
			if (i->nBufAdapt != 0)
			{
				int num2;
				if (klemmenStatus == 0)
				{
					num2 = 1;
				}
				else
				{
					num2 = 0;
				}
				Module1.AppendModbusData(dataMngr, num2);
			}
			Module1.AppendModbusCount(dataMngr, 1);
			if (i->nBufAdapt != 0)
			{
				Module1.AppendModbusData(dataMngr, klemmenStatus);
			}
			Module1.AppendModbusCount(dataMngr, 1);
		}
		// Example: with nWindupLower 4 and bkb(i, 5, 5) returning 0, the next block appends 1, 0,
		// 1, 0. With nWindupLower 0 it appends nothing but still makes four count calls.
		int num4 = Module1.bkb(i, 5, 5);
		for (uint num5 = 2u; num5 > 0u; num5 -= 1u)
		{
			if (i->nWindupLower != 0)
			{
				int num2;
				if (num4 == 0)
				{
					num2 = 1;
				}
				else
				{
					num2 = 0;
				}
				Module1.AppendModbusData(dataMngr, num2);
			}
			Module1.AppendModbusCount(dataMngr, 1);
			if (i->nWindupLower != 0)
			{
				Module1.AppendModbusData(dataMngr, num4);
			}
			Module1.AppendModbusCount(dataMngr, 1);
		}
		for (uint num6 = 2u; num6 > 0u; num6 -= 1u)
		{
			if (i->nWindupUpper != 0)
			{
				int num2;
				if (num4 == 0)
				{
					num2 = 1;
				}
				else
				{
					num2 = 0;
				}
				Module1.AppendModbusData(dataMngr, num2);
			}
			Module1.AppendModbusCount(dataMngr, 1);
			if (i->nWindupUpper != 0)
			{
				Module1.AppendModbusData(dataMngr, num4);
			}
			Module1.AppendModbusCount(dataMngr, 1);
		}
	}

	/// <summary>
	/// Emits three groups that share nWindupLower and nFastUpDnStep, sending field values
	/// unchanged. Unlike AddDLeanPara4Modbus, nothing is skipped when a field is 0.
	/// </summary>
	internal unsafe static void AddFastUpDn4Modbus(CObject5575_180* i, CDataManager* dataMngr)
	{
		Module1.CheckAnlage(i, i->nModbusAnlageType);
		Module1.AppendModbusData(dataMngr, i->nBufRows);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, i->nWindupLower);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, i->nFastUpDnStep);
		Module1.AppendModbusCount(dataMngr, 1);
		// A count of 3 with no data call; the later call with 5 does the same. Ten values are
		// appended here against count arguments summing to 18.
		Module1.AppendModbusCount(dataMngr, 3);
		Module1.AppendModbusData(dataMngr, i->nBufRows);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, i->nWindupLower);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, i->nFastUpDnStep);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusCount(dataMngr, 5);
		Module1.AppendModbusData(dataMngr, i->nFastUpDnMode);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, i->nWindupLower);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, i->nFastUpDnStep);
		Module1.AppendModbusCount(dataMngr, 1);
		Module1.AppendModbusData(dataMngr, i->nCoolingFactor);
		Module1.AppendModbusCount(dataMngr, 1);
	}

	/// <summary>
	/// Accepts groups 1 through 11 except anlage 19. For a nonnegative anlage, anlage - num * 10 is
	/// the units digit. C# division truncates toward zero, so -9 to -1 fall in group 0 and are
	/// rejected. Examples: 25 gives true, 19 gives false and 120 (group 12) gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForPT(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		return num >= 1 && num <= 11 && (num != 1 || anlage - num * 10 != 9);
	}

	/// <summary>
	/// Accepts group 3 except 35, and all of groups 4 and 10. Examples: 37 gives true, 35 gives
	/// false and 104 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForWindup(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		if (num == 3)
		{
			return anlage - num * 10 != 5;
		}
		return num == 4 || num == 10;
	}

	/// <summary>
	/// Rejects a units digit of 0 unless the group is 2 or 11, and always rejects 35. Examples: 30
	/// gives false, 20 gives true and 110 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForSelfAdapt(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		int num2 = anlage - num * 10;
		return (num2 != 0 || num == 11 || num == 2) && (num != 3 || num2 != 5);
	}

	/// <summary>
	/// Accepts units 2, 4, 6 or 8 in any group, plus 19 and 119. Examples: 46 gives true, 40 gives
	/// false and 59 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForPI(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		int num2 = anlage - num * 10;
		return (num2 != 0 && num2 % 2 == 0) || ((num == 1 || num == 11) && num2 == 9);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForSomething4(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		return num == 7 || num == 8 || num == 11 || (num == 1 && anlage - num * 10 == 9);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageExceptDLeanFastUpDn(CObject5575_180* i, int anlage)
	{
		return anlage == 20;
	}

	/// <summary>
	/// Accepts units 3 or 4 in any group, plus 17 and 18.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageSomething6(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		int num2 = anlage - num * 10;
		return num2 == 3 || num2 == 4 || (num == 1 && (num2 == 7 || num2 == 8));
	}

	/// <summary>
	/// Accepts groups 3 and 7, and 15 through 19.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageSomething7(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		return num == 3 || num == 7 || (num == 1 && anlage - num * 10 >= 5);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageSomething8(CObject5575_180* i, int anlage)
	{
		return anlage == 20 || anlage == 30 || anlage / 10 == 7;
	}

	/// <summary>
	/// Same as blockAnlageForWindup without group 10.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageSomething10(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		return (num == 3 && anlage - num * 10 != 5) || num == 4;
	}

	/// <summary>
	/// Accepts 15–18, group 2, 31–39 except 35, 41–44, and groups 7 and 8. 30, 40 and 19 fail.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageSomething9(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		int num2 = anlage - num * 10;
		return (num == 1 && num2 >= 5 && num2 != 9) || num == 2 || (num == 3 && num2 >= 1 && num2 != 5) || (num == 4 && num2 >= 1 && num2 < 5) || num == 7 || num == 8;
	}

	/// <summary>
	/// Accepts group 2, 41–44 and group 8.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAMSKaskade2(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		int num2 = anlage - num * 10;
		return num == 2 || (num == 4 && num2 >= 1 && num2 < 5) || num == 8;
	}

	/// <summary>
	/// Matches only 110 and 113.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAMSCheckTol(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		int num2 = anlage - num * 10;
		return num == 11 && (num2 == 0 || num2 == 3);
	}

	/// <summary>
	/// Matches 16, 18, 72, 82, 111, 112 and 114.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForLT(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		int num2 = anlage - num * 10;
		return (num == 1 && (num2 == 6 || num2 == 8)) || ((num == 7 || num == 8) && num2 == 2) || (num == 11 && (num2 == 1 || num2 == 2 || num2 == 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageSpecial(CObject5575_180* i, int anlage)
	{
		return anlage == 45 || (anlage / 10 == 11 && anlage == 119);
	}

	/// <summary>
	/// 36 passes Something9, lies in Something7 and passes Windup, so it is true. 17 passes
	/// Something9, lies in Something7 and fails Windup, so it is false. 22 passes Something9 and
	/// lies outside Something7, so it is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForMoreDValue(CObject5575_180* i, int anlage)
	{
		return Module1.blockAnlageSomething9(i, anlage) && (!Module1.blockAnlageSomething7(i, anlage) || Module1.blockAnlageForWindup(i, anlage));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForUpDnLoad(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		return (num == 1 || num == 11) && anlage - num * 10 == 9;
	}

	/// <summary>
	/// Maps a parameter index to 0 or 1 for nAnlageType, not nModbusAnlageType. Most branches need
	/// an anlage predicate and a nonzero bjw at an offset from mConfRes: +9 with the PT test, +6
	/// with windup, +3 with self-adapt. Indexes 6, 7 and 8 use predicates only, and 13 uses bjw
	/// only. Because &amp;&amp; short-circuits, bjw is skipped when the predicate fails.
	/// </summary>
	internal unsafe static byte StandardParaResNum(CObject5575_180* i, byte nIndex)
	{
		short nAnlageType = i->nAnlageType;
		bool result;
		if (nIndex == 0)
		{
			result = Module1.blockAnlageForPT(i, nAnlageType) && Module1.bjw(i, 2, i->mConfRes + 9) != 0;
		}
		else if (nIndex == 1)
		{
			result = Module1.blockAnlageForWindup(i, nAnlageType) && Module1.bjw(i, 2, i->mConfRes + 6) != 0;
		}
		else if (nIndex == 5)
		{
			result = Module1.blockAnlageForWindup(i, nAnlageType) && Module1.bjw(i, 1, i->mConfRes + 6) != 0;
		}
		else if (nIndex == 2)
		{
			result = Module1.blockAnlageForSelfAdapt(i, nAnlageType) && Module1.bjw(i, 1, i->mConfRes + 3) != 0;
		}
		else if (nIndex == 3)
		{
			result = Module1.blockAnlageForSelfAdapt(i, nAnlageType) && Module1.bjw(i, 2, i->mConfRes + 3) != 0;
		}
		else if (nIndex == 14)
		{
			result = Module1.blockAnlageSomething6(i, nAnlageType) && Module1.bjw(i, 11, i->mConfRes) != 0;
		}
		else if (nIndex == 10)
		{
			result = Module1.blockAnlageForPT(i, nAnlageType) && Module1.bjw(i, 3, i->mConfRes + 9) != 0;
		}
		else if (nIndex == 11)
		{
			result = (Module1.blockAnlageForWindup(i, nAnlageType) && Module1.bjw(i, 3, i->mConfRes + 6) != 0)
				|| (Module1.blockAnlageForSomething4(i, nAnlageType) && Module1.bjw(i, 3, i->mConfRes + 3) != 0);
		}
		else if (nIndex == 6)
		{
			result = Module1.blockAnlageForPT(i, nAnlageType);
		}
		else if (nIndex == 7)
		{
			// Example: 110 lies in Something4 but also in blockAMSCheckTol, and fails Windup, so
			// index 7 gives 0. For 111 it gives 1.
			result = Module1.blockAnlageForWindup(i, nAnlageType)
				|| (Module1.blockAnlageForSomething4(i, nAnlageType) && !Module1.blockAMSCheckTol(i, nAnlageType));
		}
		else if (nIndex == 4)
		{
			result = Module1.blockAnlageForPT(i, nAnlageType) && Module1.bjw(i, 1, i->mConfRes + 9) != 0;
		}
		else if (nIndex == 8)
		{
			result = Module1.blockAnlageSomething6(i, nAnlageType);
		}
		else if (nIndex == 9)
		{
			result = Module1.blockAnlageForSelfAdapt(i, nAnlageType) && Module1.bjw(i, 5, i->mConfRes + 3) != 0;
		}
		else if (nIndex == 13)
		{
			result = Module1.bjw(i, 13, i->mConfRes) != 0;
		}
		else
		{
			// Any index without a branch, including 12, 15 and 16, gives 0.
			result = false;
		}
		return (byte)(result ? 1 : 0);
	}

	/// <summary>
	/// Accepts 30, 100 and all of group 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForKAContinue(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		return ((num == 3 || num == 10) && anlage - num * 10 == 0) || num == 4;
	}

	/// <summary>
	/// Accepts all of group 11, and 19.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageIsInRawRange(CObject5575_180* i, int anlage)
	{
		int num = anlage / 10;
		return num == 11 || (num == 1 && anlage - num * 10 == 9);
	}

	/// <summary>
	/// Each bkb-based predicate from here on requires bkb(i, 3, 0) to be 0. This one also needs
	/// bkb(i, 4, 3), bkb(i, 4, 20), or bkb(i, 6, 3) together with a blockAnlageSomething9 match.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageForExtSwitch(CObject5575_180* i, int anlage)
	{
		return (Module1.bkb(i, 4, 3) != 0 || Module1.bkb(i, 4, 20) != 0 || (Module1.bkb(i, 6, 3) != 0 && Module1.blockAnlageSomething9(i, anlage))) && Module1.bkb(i, 3, 0) == 0;
	}

	/// <summary>
	/// Needs bkb(i, 6, 3) and bkb(i, 6, 2) nonzero and bkb(i, 6, 11) zero. blockAnlageGspo is this
	/// test without the bkb(i, 6, 2) term.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageChainOut(CObject5575_180* i, int anlage)
	{
		return Module1.bkb(i, 6, 3) != 0 && Module1.bkb(i, 6, 2) != 0 && Module1.bkb(i, 6, 11) == 0 && Module1.bkb(i, 3, 0) == 0;
	}

	/// <summary>
	/// The 5-indexed form of blockAnlageChainOut, except that bkb(i, 6, 2) is accepted in place of
	/// bkb(i, 5, 2).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageChainOut2(CObject5575_180* i, int anlage)
	{
		return Module1.bkb(i, 5, 3) != 0 && (Module1.bkb(i, 6, 2) != 0 || Module1.bkb(i, 5, 2) != 0) && Module1.bkb(i, 5, 11) == 0 && Module1.bkb(i, 3, 0) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageGspo(CObject5575_180* i, int anlage)
	{
		return Module1.bkb(i, 6, 3) != 0 && Module1.bkb(i, 6, 11) == 0 && Module1.bkb(i, 3, 0) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool blockAnlageGspo2(CObject5575_180* i, int anlage)
	{
		return Module1.bkb(i, 5, 3) != 0 && Module1.bkb(i, 5, 11) == 0 && Module1.bkb(i, 3, 0) == 0;
	}

	/// <summary>
	/// Reads bit nr of xconf: the byte is nr &gt;&gt; 3, and the loop shifts the mask 1 left nr % 8
	/// times. Example: nr 13 selects byte 1 with mask 0x20. Returns 1 only when that bit is set.
	/// xconf must hold at least (nr &gt;&gt; 3) + 1 bytes.
	/// </summary>
	internal unsafe static int GetConfBit(CObject5575_190* i, byte nr, byte* xconf)
	{
		byte de = (byte)(nr % 8);
		byte d = (byte)(nr >> 3);
		byte b = 1;
		if (de > 0)
		{
			do
			{
				de -= 1;
				b <<= 1;
			} while (de > 0);
		}
		if ((xconf[d] & b) == b)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Clears the bit GetConfBit reads for the same nr, leaving the byte's other bits unchanged.
	/// </summary>
	internal unsafe static void SetFkVarSt(CObject5575_190* i, byte nr, byte* xconf)
	{
		byte de = (byte)(nr % 8);
		byte d = (byte)(nr >> 3);
		byte b = 1;
		if (de > 0)
		{
			do
			{
				de -= 1;
				b <<= 1;
			} while (de > 0);
		}
		byte* ptr = xconf + d;
		*ptr &= (byte)~b;
	}

	/// <summary>
	/// Sets that bit; if it is already set, nothing changes.
	/// </summary>
	internal unsafe static void SetFSVarSet(CObject5575_190* i, byte nr, byte* xconf)
	{
		byte de = (byte)(nr % 8);
		byte d = (byte)(nr >> 3);
		byte b = 1;
		if (de > 0)
		{
			do
			{
				de -= 1;
				b <<= 1;
			} while (de > 0);
		}
		*(xconf + d) |= b;
	}

	/// <summary>
	/// Each conf entry spans three bytes of mConfB from nConf * 3, giving 24 bits. nBit 0 to 23
	/// stays inside the entry, larger values reach later entries, and values above 255 wrap in the
	/// byte cast.
	/// </summary>
	internal unsafe static int bol(CObject5575_190* i, int nConf, int nBit)
	{
		return Module1.GetConfBit(i, (byte)nBit, i->mConfB + nConf * 3);
	}

	/// <summary>
	/// Writes mConfS with the same layout bon reads; any nonzero bSet sets the bit, and zero clears
	/// it.
	/// </summary>
	internal unsafe static void SetSFStatus(CObject5575_190* i, int nConf, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			Module1.SetFSVarSet(i, (byte)nBit, i->mConfS + nConf * 3);
		}
		else
		{
			Module1.SetFkVarSt(i, (byte)nBit, i->mConfS + nConf * 3);
		}
	}

	internal unsafe static int bon(CObject5575_190* i, int nConf, int nBit)
	{
		return Module1.GetConfBit(i, (byte)nBit, i->mConfS + nConf * 3);
	}

	/// <summary>
	/// This array and those below are addressed directly by nBit, with no per-conf offset. Each
	/// Set/Get pair writes and reads the same array.
	/// </summary>
	internal unsafe static void SetVisibility(CObject5575_190* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			Module1.SetFSVarSet(i, (byte)nBit, i->mConfVisibility);
		}
		else
		{
			Module1.SetFkVarSt(i, (byte)nBit, i->mConfVisibility);
		}
	}

	internal unsafe static int GetVisibility(CObject5575_190* i, int nBit)
	{
		return Module1.GetConfBit(i, (byte)nBit, i->mConfVisibility);
	}

	internal unsafe static void SetVarSymInFilter(CObject5575_190* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			Module1.SetFSVarSet(i, (byte)nBit, i->mConfVarNames);
		}
		else
		{
			Module1.SetFkVarSt(i, (byte)nBit, i->mConfVarNames);
		}
	}

	internal unsafe static int GetVarSymInFilter(CObject5575_190* i, int nBit)
	{
		return Module1.GetConfBit(i, (byte)nBit, i->mConfVarNames);
	}

	internal unsafe static void SetModInFilter(CObject5575_190* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			Module1.SetFSVarSet(i, (byte)nBit, i->mConfVarDesc);
		}
		else
		{
			Module1.SetFkVarSt(i, (byte)nBit, i->mConfVarDesc);
		}
	}

	internal unsafe static int GetModInFilter(CObject5575_190* i, int nBit)
	{
		return Module1.GetConfBit(i, (byte)nBit, i->mConfVarDesc);
	}

	internal unsafe static void SetPEDInFilter(CObject5575_190* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			Module1.SetFSVarSet(i, (byte)nBit, i->mConfVarWert);
		}
		else
		{
			Module1.SetFkVarSt(i, (byte)nBit, i->mConfVarWert);
		}
	}

	internal unsafe static int GetPEDInFilter(CObject5575_190* i, int nBit)
	{
		return Module1.GetConfBit(i, (byte)nBit, i->mConfVarWert);
	}

	internal unsafe static void SetPEDByDefault(CObject5575_190* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			Module1.SetFSVarSet(i, (byte)nBit, i->mConfDefaultValue);
		}
		else
		{
			Module1.SetFkVarSt(i, (byte)nBit, i->mConfDefaultValue);
		}
	}

	internal unsafe static int GetPEDByDefault(CObject5575_190* i, int nBit)
	{
		return Module1.GetConfBit(i, (byte)nBit, i->mConfDefaultValue);
	}
}
