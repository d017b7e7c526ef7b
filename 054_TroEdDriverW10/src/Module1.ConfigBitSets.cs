using System.Runtime.InteropServices;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasEvenVariantOrVariant9(CObject5576_170* i, int anlage)
	{
		// True for any non-zero even minor except 114, and for 19 and 119: 24 gives true, 114
		// false, 29 false (odd minor, major 2).
		int major = anlage / 10;
		int minor = anlage - major * 10;
		if (minor != 0 && minor % 2 == 0)
		{
			if (major != 11 || minor != 4)
			{
				return true;
			}
		}
		else if ((major == 1 || major == 11) && minor == 9)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsType7Or8Or11Or19(CObject5576_170* i, int anlage)
	{
		// True for majors 7, 8 and 11 (70–89, 110–119) and for exactly 19; 15 falls to the default
		// branch and gives false.
		int major = anlage / 10;
		switch (major)
		{
		default:
			if (major != 1 || anlage - major * 10 != 9)
			{
				return false;
			}
			break;
		case 7:
		case 8:
		case 11:
			break;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlage20(CObject5576_170* i, int anlage)
	{
		return anlage == 20;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasZP(CObject5576_170* i, int anlage)
	{
		return mitZP(anlage);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasVariant3Or4Or17Or18(CObject5576_170* i, int anlage)
	{
		// Minor 3 or 4 is accepted for any major (13, 43, 113); 17 and 18 pass only with major 1,
		// so 117 gives false.
		int major = anlage / 10;
		int minor = anlage - major * 10;
		switch (minor)
		{
		case 3:
		case 4:
			return true;
		}
		if (major == 1)
		{
			switch (minor)
			{
			case 7:
			case 8:
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsType3Or7Or15Plus(CObject5576_170* i, int anlage)
	{
		// Accepts 30–39, 70–79 and 15–19: 16 gives true, 14 fails the minor >= 5 test.
		int major = anlage / 10;
		switch (major)
		{
		default:
			if (major != 1 || anlage - major * 10 < 5)
			{
				return false;
			}
			break;
		case 3:
		case 7:
			break;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsType4Or35(CObject5576_170* i, int anlage)
	{
		// True for 40–49 and for 35 alone; 36 fails both parts.
		int major = anlage / 10;
		if ((major != 3 || anlage - major * 10 != 5) && major != 4)
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlageGroupA(CObject5576_170* i, int anlage)
	{
		// Accepted codes: 15–18, 20–29, 31–34, 36–39, 41–44 and 70–89; 19, 30, 35 and 45 are
		// rejected.
		int major = anlage / 10;
		int minor = anlage - major * 10;
		if ((major == 1 && minor >= 5 && minor != 9) || major == 2 || (major == 3 && minor >= 1 && minor != 5) || (major == 4 && minor >= 1 && minor < 5) || major == 7 || major == 8)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlageGroupB(CObject5576_170* i, int anlage)
	{
		int major = anlage / 10;
		int minor = anlage - major * 10;
		// Returns false unless the code is in 41–44, 20–29 or 80–89, or is exactly 110.
		if ((minor < 1 || minor >= 5 || major != 4) && ((minor != 0 || major != 11) && major != 2 && major != 8))
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlage110Or113(CObject5576_170* i, int anlage)
	{
		int minor = anlage % 10;
		int major = anlage / 10;
		if (major != 11 || (minor != 0 && minor != 3))
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlageGroupC(CObject5576_170* i, int anlage)
	{
		// Matches exactly 16, 18, 72, 82, 111, 112 and 114.
		int major = anlage / 10;
		int minor = anlage - major * 10;
		if ((minor != 6 || major != 1) && (minor != 8 || major != 1) && (major != 7 || minor != 2) && (major != 8 || minor != 2) && ((minor != 1 || major != 11) && (minor != 2 || major != 11) && (minor != 4 || major != 11)))
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlage45Or19Or119(CObject5576_170* i, int anlage)
	{
		int major = anlage / 10;
		int minor = anlage - major * 10;
		// Exactly 45, 19 or 119; 29 fails because major 2 is neither 1 nor 11.
		if (anlage != 45 && ((major != 1 && major != 11) || minor != 9))
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlageGroupD(CObject5576_170* i, int anlage)
	{
		// Because && and || short-circuit, byv runs only for codes in group A that also pass
		// IsType3Or7Or15Plus. Example: 20 is true without calling byv, while the result for 16
		// depends on byv.
		if (IsAnlageGroupA(i, anlage) && (!IsType3Or7Or15Plus(i, anlage) || byv(i, anlage)))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlage19Or119(CObject5576_170* i, int anlage)
	{
		int major = anlage / 10;
		int minor = anlage - major * 10;
		// Same result as the minor-9 branch of HasEvenVariantOrVariant9: only 19 and 119.
		if ((minor != 9 || major != 1) && (minor != 9 || major != 11))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns 1 or 0 for one option index, judged against the code stored as a short at offset 52.
	/// Each branch checks a different nIndex, so exactly one branch can match. Indexes 12, 13 and
	/// values above 14 always return 0. The byte offsets passed to bvw (37, 40, 43, 46) are 3 bytes
	/// apart.
	/// </summary>
	internal static unsafe byte GetOptionState(CObject5576_170* i, byte nIndex)
	{
		if (nIndex == 0 && byu(i, *(short*)((byte*)i + 52)) && bvw(i, 2, (byte*)i + 46) != 0)
		{
			return 1;
		}
		if (nIndex == 1 && byv(i, *(short*)((byte*)i + 52)) && bvw(i, 2, (byte*)i + 43) != 0)
		{
			return 1;
		}
		if (nIndex == 5 && byv(i, *(short*)((byte*)i + 52)) && bvw(i, 1, (byte*)i + 43) != 0)
		{
			return 1;
		}
		if (nIndex == 2 && byw(i, *(short*)((byte*)i + 52)) && bvw(i, 1, (byte*)i + 40) != 0)
		{
			return 1;
		}
		if (nIndex == 3 && byw(i, *(short*)((byte*)i + 52)) && bvw(i, 2, (byte*)i + 40) != 0)
		{
			return 1;
		}
		// Unlike the other indexes, 14 joins its two tests with OR, so a code with minor 3 or 4
		// turns it on whatever bvw returns.
		if (nIndex == 14 && (HasVariant3Or4Or17Or18(i, *(short*)((byte*)i + 52)) || bvw(i, 11, (byte*)i + 37) != 0))
		{
			return 1;
		}
		if (nIndex == 10 && byu(i, *(short*)((byte*)i + 52)) && bvw(i, 3, (byte*)i + 46) != 0)
		{
			return 1;
		}
		if (nIndex == 11)
		{
			short wAnlage = *(short*)((byte*)i + 52);
			if ((byv(i, wAnlage) && bvw(i, 3, (byte*)i + 43) != 0) || (IsType7Or8Or11Or19(i, wAnlage) && bvw(i, 3, (byte*)i + 40) != 0))
			{
				return 1;
			}
		}
		// Indexes 6 and 8 depend only on the code and make no bvw call.
		if (nIndex == 6 && byu(i, *(short*)((byte*)i + 52)))
		{
			return 1;
		}
		if (nIndex == 7)
		{
			short wAnlage2 = *(short*)((byte*)i + 52);
			// Codes 110 and 113 are excluded here even though IsType7Or8Or11Or19 accepts every
			// major 11.
			if (byv(i, wAnlage2) || (IsType7Or8Or11Or19(i, wAnlage2) && !IsAnlage110Or113(i, wAnlage2)))
			{
				return 1;
			}
		}
		if (nIndex == 8 && HasVariant3Or4Or17Or18(i, *(short*)((byte*)i + 52)))
		{
			return 1;
		}
		if (nIndex == 4 && byu(i, *(short*)((byte*)i + 52)) && bvw(i, 1, (byte*)i + 46) != 0)
		{
			return 1;
		}
		if (nIndex == 9 && byw(i, *(short*)((byte*)i + 52)) && bvw(i, 5, (byte*)i + 40) != 0)
		{
			return 1;
		}
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsType3Or4Or10(CObject5576_170* i, int anlage)
	{
		// Integer division maps 30–49 and 100–109 to true.
		switch (anlage / 10)
		{
		case 3:
		case 4:
		case 10:
			return true;
		default:
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlageGroupE(CObject5576_170* i, int anlage)
	{
		// Applies the same test as IsType7Or8Or11Or19: majors 7, 8, 11 or exactly 19.
		int major = anlage / 10;
		switch (major)
		{
		default:
			if (major != 1 || anlage - major * 10 != 9)
			{
				return false;
			}
			break;
		case 7:
		case 8:
		case 11:
			break;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsConfig4Active(CObject5576_170* i, int anlage)
	{
		// The final term means any non-zero bwb(i, 3, 0) overrides every other term and gives
		// false; each IsConfig* check below shares this rule.
		if ((bwb(i, 4, 3) != 0 || bwb(i, 4, 20) != 0 || (bwb(i, 6, 3) != 0 && IsAnlageGroupA(i, anlage))) && bwb(i, 3, 0) == 0)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsConfig6Variant2Active(CObject5576_170* i, int anlage)
	{
		// Needs both (6,3) and (6,2) set while (6,11) is clear.
		if (bwb(i, 6, 3) != 0 && bwb(i, 6, 2) != 0 && bwb(i, 6, 11) == 0 && bwb(i, 3, 0) == 0)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsConfig5Variant2Active(CObject5576_170* i, int anlage)
	{
		// (5,3) must be set, and either (6,2) or (5,2) is enough for the second term.
		if (bwb(i, 5, 3) != 0 && (bwb(i, 6, 2) != 0 || bwb(i, 5, 2) != 0) && bwb(i, 5, 11) == 0 && bwb(i, 3, 0) == 0)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsConfig6Active(CObject5576_170* i, int anlage)
	{
		if (bwb(i, 6, 3) != 0 && bwb(i, 6, 11) == 0 && bwb(i, 3, 0) == 0)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsConfig5Active(CObject5576_170* i, int anlage)
	{
		if (bwb(i, 5, 3) != 0 && bwb(i, 5, 11) == 0 && bwb(i, 3, 0) == 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only clears bits in coding set 0 and never sets any. Restrictions 0–5 clear bits 1–6, and
	/// restrictions 6–11 clear bits 8–13; bits 7 and 14 are not touched.
	/// </summary>
	internal static unsafe void ApplyBitRestrictions(CObject5576_180* i)
	{
		if (cff(i, 0) != 0)
		{
			WriteCodingBit(i, 0, 1, 0);
		}
		if (cff(i, 1) != 0)
		{
			WriteCodingBit(i, 0, 2, 0);
		}
		if (cff(i, 2) != 0)
		{
			WriteCodingBit(i, 0, 3, 0);
		}
		if (cff(i, 3) != 0)
		{
			WriteCodingBit(i, 0, 4, 0);
		}
		if (cff(i, 4) != 0)
		{
			WriteCodingBit(i, 0, 5, 0);
		}
		if (cff(i, 5) != 0)
		{
			WriteCodingBit(i, 0, 6, 0);
		}
		if (cff(i, 6) != 0)
		{
			WriteCodingBit(i, 0, 8, 0);
		}
		if (cff(i, 7) != 0)
		{
			WriteCodingBit(i, 0, 9, 0);
		}
		if (cff(i, 8) != 0)
		{
			WriteCodingBit(i, 0, 10, 0);
		}
		if (cff(i, 9) != 0)
		{
			WriteCodingBit(i, 0, 11, 0);
		}
		if (cff(i, 10) != 0)
		{
			WriteCodingBit(i, 0, 12, 0);
		}
		if (cff(i, 11) != 0)
		{
			WriteCodingBit(i, 0, 13, 0);
		}
		// (byte*)i + 50 is coding set 6 (32 + 6 * 3), so this also clears bit 15 when coding bit
		// 6.14 is set. Offset 47 below is set 5.
		if (cff(i, 12) != 0 || IsBitSet(i, 14, (byte*)i + 50) != 0)
		{
			WriteCodingBit(i, 0, 15, 0);
		}
		if (cff(i, 13) != 0 || IsBitSet(i, 14, (byte*)i + 47) != 0)
		{
			WriteCodingBit(i, 0, 16, 0);
		}
		if (cff(i, 14) == 0)
		{
			// The method returns early only when none of these holds: restriction 14, coding bit
			// 6.16 or 6.17, coding bit 4.14 (offset 44) with start and stop times differing, or a
			// non-zero external adaptation value. Otherwise bit 17 is cleared.
			if (IsBitSet(i, 16, (byte*)i + 50) == 0 && IsBitSet(i, 17, (byte*)i + 50) == 0 && ((IsBitSet(i, 14, (byte*)i + 44) == 0 || g_intStartZeit_180 != g_intStopZeit_180) && g_intExtKurzAdap_180 == 0))
			{
				return;
			}
		}
		WriteCodingBit(i, 0, 17, 0);
	}

	/// <summary>
	/// Returns 1 only if bit nr is set in xconf. The byte index is nr / 8, and the mask is 1
	/// shifted left nr % 8 times. Example: nr 14 gives byte 1 with mask 0x40. Because nr is a byte,
	/// the read reaches at most byte 31.
	/// </summary>
	internal static unsafe int IsBitSet(CObject5576_180* i, byte nr, byte* xconf)
	{
		byte bitPos = (byte)(nr % 8);
		byte byteIndex = (byte)((uint)nr >> 3);
		byte mask = 1;
		if (bitPos > 0)
		{
			do
			{
				// Adding 255 to a byte wraps around, so this counts bitPos down by one per shift.
				bitPos = (byte)(bitPos + 255);
				mask = (byte)((uint)mask << 1);
			}
			while (bitPos > 0);
		}
		if ((*(xconf + byteIndex) & mask) != mask)
		{
			return 0;
		}
		return 1;
	}

	internal static unsafe void ClearBit(CObject5576_180* i, byte nr, byte* xconf)
	{
		byte bitPos = (byte)(nr % 8);
		// nr is reused as the byte index once its low three bits are taken.
		nr = (byte)((uint)nr >> 3);
		byte mask = 1;
		if (bitPos > 0)
		{
			do
			{
				bitPos = (byte)(bitPos + 255);
				mask = (byte)((uint)mask << 1);
			}
			while (bitPos > 0);
		}
		// ANDing with the inverted mask clears only the target bit and leaves the other seven
		// unchanged.
		byte* ptr = xconf + nr;
		*ptr = (byte)(~mask & *ptr);
	}

	internal static unsafe void SetBit(CObject5576_180* i, byte nr, byte* xconf)
	{
		byte bitPos = (byte)(nr % 8);
		byte byteIndex = (byte)((uint)nr >> 3);
		byte mask = 1;
		if (bitPos > 0)
		{
			do
			{
				bitPos = (byte)(bitPos + 255);
				mask = (byte)((uint)mask << 1);
			}
			while (bitPos > 0);
		}
		*(xconf + byteIndex) = (byte)(*(xconf + byteIndex) | mask);
	}

	/// <summary>
	/// Each configuration takes 3 bytes (24 bits) starting at offset 4. Coding bits for the same
	/// configuration number start at offset 32 instead.
	/// </summary>
	internal static unsafe int GetConfigBit(CObject5576_180* i, int nConf, int nBit)
	{
		return IsBitSet(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
	}

	internal static unsafe void WriteCodingBit(CObject5576_180* i, int nConf, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			// Example: nConf 6, nBit 3 writes byte 50 with mask 0x08.
			SetBit(i, (byte)nBit, (byte*)i + nConf * 3 + 32);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + nConf * 3 + 32);
		}
	}

	internal static unsafe int cbu(CObject5576_180* i, int nConf, int nBit)
	{
		return IsBitSet(i, (byte)nBit, (byte*)i + nConf * 3 + 32);
	}

	internal static unsafe void SetBitSet1(CObject5576_180* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			// Bit set 1 starts at offset 100. The read/write loops use bits 1–33, which reach byte
			// 104, right below set 2 at offset 105.
			SetBit(i, (byte)nBit, (byte*)i + 100);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + 100);
		}
	}

	internal static unsafe int GetBitSet1(CObject5576_180* i, int nBit)
	{
		return IsBitSet(i, (byte)nBit, (byte*)i + 100);
	}

	internal static unsafe void SetBitSet2(CObject5576_180* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			// Set 2 at offset 105 uses bits 1–31 (bytes 105–108).
			SetBit(i, (byte)nBit, (byte*)i + 105);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + 105);
		}
	}

	internal static unsafe int GetBitSet2(CObject5576_180* i, int nBit)
	{
		return IsBitSet(i, (byte)nBit, (byte*)i + 105);
	}

	internal static unsafe void SetBitSet3(CObject5576_180* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			// Set 3 at offset 110 uses bits 1–12 (bytes 110–111). Bit 16 or higher would reach set
			// 4 at offset 112.
			SetBit(i, (byte)nBit, (byte*)i + 110);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + 110);
		}
	}

	internal static unsafe int GetBitSet3(CObject5576_180* i, int nBit)
	{
		return IsBitSet(i, (byte)nBit, (byte*)i + 110);
	}

	internal static unsafe void SetBitSet4(CObject5576_180* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			// Set 4 is one byte at offset 112. Bits 1–2 are used, and bit 8 would reach set 5 at
			// offset 113.
			SetBit(i, (byte)nBit, (byte*)i + 112);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + 112);
		}
	}

	internal static unsafe int GetBitSet4(CObject5576_180* i, int nBit)
	{
		return IsBitSet(i, (byte)nBit, (byte*)i + 112);
	}

	internal static unsafe void SetBitSet5(CObject5576_180* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			// Set 5 at offset 113 uses bits 1–12 (bytes 113–114).
			SetBit(i, (byte)nBit, (byte*)i + 113);
		}
		else
		{
			ClearBit(i, (byte)nBit, (byte*)i + 113);
		}
	}

	internal static unsafe int GetBitSet5(CObject5576_180* i, int nBit)
	{
		return IsBitSet(i, (byte)nBit, (byte*)i + 113);
	}

	internal static unsafe void ReadBitSet1(CObject5576_180* i, CDataManager* dataMngr)
	{
		// Bit 0 is never loaded. The do-while fills bits 1 through 33, one crt result each, in the
		// same order WriteBitSet1 emits them.
		int bit = 1;
		do
		{
			SetBitSet1(i, bit, crt(dataMngr));
			bit++;
		}
		while (bit <= 33);
	}

	internal static unsafe void WriteBitSet1(CObject5576_180* i, CDataManager* dataMngr)
	{
		// Each bit is passed to crz and followed by crr(dataMngr, 1). The range 1–33 matches
		// ReadBitSet1.
		for (int bit = 1; bit <= 33; bit++)
		{
			crz(dataMngr, GetBitSet1(i, bit));
			crr(dataMngr, 1);
		}
	}

	internal static unsafe void ReadBitSet2(CObject5576_180* i, CDataManager* dataMngr)
	{
		// Same pattern as ReadBitSet1 for bits 1–31, matching WriteBitSet2.
		int bit = 1;
		do
		{
			SetBitSet2(i, bit, crt(dataMngr));
			bit++;
		}
		while (bit <= 31);
	}

	internal static unsafe void WriteBitSet2(CObject5576_180* i, CDataManager* dataMngr)
	{
		for (int bit = 1; bit <= 31; bit++)
		{
			crz(dataMngr, GetBitSet2(i, bit));
			crr(dataMngr, 1);
		}
	}

	internal static unsafe void ReadBitSet3(CObject5576_180* i, CDataManager* dataMngr)
	{
		// Covers bits 1–12, the same range WriteBitSet3 uses.
		int bit = 1;
		do
		{
			SetBitSet3(i, bit, crt(dataMngr));
			bit++;
		}
		while (bit <= 12);
	}

	internal static unsafe void WriteBitSet3(CObject5576_180* i, CDataManager* dataMngr)
	{
		for (int bit = 1; bit <= 12; bit++)
		{
			crz(dataMngr, GetBitSet3(i, bit));
			crr(dataMngr, 1);
		}
	}

	internal static unsafe void ReadBitSet4(CObject5576_180* i, CDataManager* dataMngr)
	{
		// Only bits 1 and 2 are loaded.
		int bit = 1;
		do
		{
			SetBitSet4(i, bit, crt(dataMngr));
			bit++;
		}
		while (bit <= 2);
	}

	internal static unsafe void WriteBitSet4(CObject5576_180* i, CDataManager* dataMngr)
	{
		for (int bit = 1; bit <= 2; bit++)
		{
			crz(dataMngr, GetBitSet4(i, bit));
			crr(dataMngr, 1);
		}
	}

	internal static unsafe void ReadBitSet5(CObject5576_180* i, CDataManager* dataMngr)
	{
		// Covers bits 1–12, the same range WriteBitSet5 uses.
		int bit = 1;
		do
		{
			SetBitSet5(i, bit, crt(dataMngr));
			bit++;
		}
		while (bit <= 12);
	}

	internal static unsafe void WriteBitSet5(CObject5576_180* i, CDataManager* dataMngr)
	{
		for (int bit = 1; bit <= 12; bit++)
		{
			crz(dataMngr, GetBitSet5(i, bit));
			crr(dataMngr, 1);
		}
	}

	/// <summary>
	/// Emits three values, each followed by crr(dataMngr, 1). The first is coding bit 6.3 or 6.2.
	/// The second is 6.2 with the short at offset 62 equal to 2 or 3. The third is 6.2 with that
	/// short equal to 3. Example: 6.2 set and mode 3 gives 1, 1, 1, while mode 2 gives 1, 1, 0.
	/// </summary>
	internal static unsafe void WriteConfig6States(CObject5576_180* i, CDataManager* dataMngr)
	{
		int n;
		if (cbu(i, 6, 3) != 0 || cbu(i, 6, 2) != 0)
		{
			n = 1;
		}
		else
		{
			n = 0;
		}
		crz(dataMngr, n);
		crr(dataMngr, 1);
		int n2 = 0;
		if (cbu(i, 6, 2) != 0)
		{
			short mode = *(short*)((byte*)i + 62);
			if (mode == 2 || mode == 3)
			{
				n2 = 1;
			}
		}
		crz(dataMngr, n2);
		crr(dataMngr, 1);
		int n3;
		if (cbu(i, 6, 2) != 0 && *(short*)((byte*)i + 62) == 3)
		{
			n3 = 1;
		}
		else
		{
			n3 = 0;
		}
		crz(dataMngr, n3);
		crr(dataMngr, 1);
	}

	/// <summary>
	/// Emits 25 values in a fixed order. Some restriction indexes appear twice (6, 7, 10, 11, 16),
	/// and literal zeros fill the 3rd, 16th and 22nd places. Reordering changes what the data
	/// manager receives at each position.
	/// </summary>
	internal static unsafe void WriteRestrictionStates(CObject5576_180* i, CDataManager* dataMngr)
	{
		crz(dataMngr, cff(i, 0));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 1));
		crr(dataMngr, 1);
		crz(dataMngr, 0);
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 6));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 7));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 8));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 9));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 10));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 11));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 16));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 4));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 5));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 15));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 12));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 13));
		crr(dataMngr, 1);
		crz(dataMngr, 0);
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 2));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 3));
		crr(dataMngr, 1);
		int n;
		// Restriction 14 is reported only when ceu also accepts the short at offset 60.
		if (cff(i, 14) != 0 && ceu(i, *(short*)((byte*)i + 60)))
		{
			n = 1;
		}
		else
		{
			n = 0;
		}
		crz(dataMngr, n);
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 6));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 7));
		crr(dataMngr, 1);
		crz(dataMngr, 0);
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 10));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 11));
		crr(dataMngr, 1);
		crz(dataMngr, cff(i, 16));
		crr(dataMngr, 1);
	}

	internal static unsafe void WriteCircuitStates(CObject5576_180* i, CDataManager* dataMngr)
	{
		// cem runs with the short at offset 60 before any of the int flags at offsets 116–128 are
		// read.
		cem(i, *(short*)((byte*)i + 60));
		int config6Bit = cbu(i, 6, 5);
		uint count = 2u;
		do
		{
			// crr(dataMngr, 1) runs even when the flag is zero, so each loop advances four times
			// whether or not crz is called. The whole method advances sixteen times.
			if (*(int*)((byte*)i + 116) != 0)
			{
				// The first value is the inverse of coding bit 6.5 and the second is the bit
				// itself. For example, a set bit writes 0 then 1.
				int n = ((config6Bit == 0) ? 1 : 0);
				crz(dataMngr, n);
			}
			crr(dataMngr, 1);
			if (*(int*)((byte*)i + 116) != 0)
			{
				crz(dataMngr, config6Bit);
			}
			crr(dataMngr, 1);
			count--;
		}
		while (count > 0);
		uint count2 = 2u;
		do
		{
			if (*(int*)((byte*)i + 120) != 0)
			{
				int n2 = ((config6Bit == 0) ? 1 : 0);
				crz(dataMngr, n2);
			}
			crr(dataMngr, 1);
			if (*(int*)((byte*)i + 120) != 0)
			{
				crz(dataMngr, config6Bit);
			}
			crr(dataMngr, 1);
			count2--;
		}
		while (count2 > 0);
		// The last two flag fields, at 124 and 128, use coding bit 5.5 instead of 6.5.
		int config5Bit = cbu(i, 5, 5);
		uint count3 = 2u;
		do
		{
			if (*(int*)((byte*)i + 124) != 0)
			{
				int n3 = ((config5Bit == 0) ? 1 : 0);
				crz(dataMngr, n3);
			}
			crr(dataMngr, 1);
			if (*(int*)((byte*)i + 124) != 0)
			{
				crz(dataMngr, config5Bit);
			}
			crr(dataMngr, 1);
			count3--;
		}
		while (count3 > 0);
		uint count4 = 2u;
		do
		{
			if (*(int*)((byte*)i + 128) != 0)
			{
				int n4 = ((config5Bit == 0) ? 1 : 0);
				crz(dataMngr, n4);
			}
			crr(dataMngr, 1);
			if (*(int*)((byte*)i + 128) != 0)
			{
				crz(dataMngr, config5Bit);
			}
			crr(dataMngr, 1);
			count4--;
		}
		while (count4 > 0);
	}

	/// <summary>
	/// Writes int flags at 116, 124 and 132 in three similar blocks. The gaps come from extra crr
	/// calls that have no crz before them. The third block starts with the field at 148 instead of
	/// 116, and two more values follow: the field at 136, then 1 when g_intTarifUmSchaltung_180 is
	/// zero.
	/// </summary>
	internal static unsafe void WriteCircuitFlags(CObject5576_180* i, CDataManager* dataMngr)
	{
		cem(i, *(short*)((byte*)i + 60));
		crz(dataMngr, *(int*)((byte*)i + 116));
		crr(dataMngr, 1);
		crz(dataMngr, *(int*)((byte*)i + 124));
		crr(dataMngr, 1);
		crr(dataMngr, 1);
		crz(dataMngr, *(int*)((byte*)i + 132));
		crr(dataMngr, 1);
		crr(dataMngr, 5);
		crz(dataMngr, *(int*)((byte*)i + 116));
		crr(dataMngr, 1);
		crz(dataMngr, *(int*)((byte*)i + 124));
		crr(dataMngr, 1);
		crr(dataMngr, 1);
		crz(dataMngr, *(int*)((byte*)i + 132));
		crr(dataMngr, 1);
		crr(dataMngr, 5);
		crz(dataMngr, *(int*)((byte*)i + 148));
		crr(dataMngr, 1);
		crz(dataMngr, *(int*)((byte*)i + 124));
		crr(dataMngr, 1);
		crr(dataMngr, 1);
		crz(dataMngr, *(int*)((byte*)i + 132));
		crr(dataMngr, 1);
		crz(dataMngr, *(int*)((byte*)i + 136));
		crr(dataMngr, 1);
		int n = ((g_intTarifUmSchaltung_180 == 0) ? 1 : 0);
		crz(dataMngr, n);
		crr(dataMngr, 1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsType1To11Not19(CObject5576_180* i, int anlage)
	{
		int major = anlage / 10;
		// The unsigned cast makes majors below 1 wrap to large values. For example, anlage 5 gives
		// major 0 and (uint)(-1) > 10, so false. The accepted range is 10–119 except 19.
		if ((uint)(major - 1) > 10u || (major == 1 && anlage - major * 10 == 9))
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsType4Or10Or35(CObject5576_180* i, int anlage)
	{
		// True for 35, 40–49 and 100–109.
		int major = anlage / 10;
		if (major != 3 || anlage - major * 10 != 5)
		{
			switch (major)
			{
			case 4:
			case 10:
				break;
			default:
				return false;
			}
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnlageGroupF(CObject5576_180* i, int anlage)
	{
		int major = anlage / 10;
		int minor = anlage - major * 10;
		// Rejects codes ending in 0 except 20 and 110, and rejects 35. For example, 30 is false,
		// 31 is true and 0 is false.
		if ((minor == 0 && major != 11 && major != 2) || (major == 3 && minor == 5))
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasEvenVariantOrVariant9(CObject5576_180* i, int anlage)
	{
		// Same rule as the CObject5576_170 overload: non-zero even minors except 114, plus 19 and
		// 119.
		int major = anlage / 10;
		int minor = anlage - major * 10;
		if (minor != 0 && minor % 2 == 0)
		{
			if (major != 11 || minor != 4)
			{
				return true;
			}
		}
		else if ((major == 1 || major == 11) && minor == 9)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsType7Or8Or11Or19(CObject5576_180* i, int anlage)
	{
		// Same rule as the CObject5576_170 overload: majors 7, 8, 11 or exactly 19.
		int major = anlage / 10;
		switch (major)
		{
		default:
			if (major != 1 || anlage - major * 10 != 9)
			{
				return false;
			}
			break;
		case 7:
		case 8:
		case 11:
			break;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSwitchValve(CObject5576_180* i, int anlage)
	{
		return mitUmschaltVentil(anlage);
	}
}
