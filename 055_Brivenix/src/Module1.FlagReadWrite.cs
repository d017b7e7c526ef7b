/*
 * Provides Boolean tests on numeric application codes and bit flags. It also reads and writes bit
 * blocks packed at fixed byte offsets inside a CObject5579_170. A code splits into tens = code /
 * 10 and units = code - tens * 10, and each predicate accepts a set of decades and units. cfc, cfd
 * and cfe test, clear and set one bit in a byte block; every other accessor just supplies the
 * object pointer plus an offset. Paired loops load bits 1..N from successive dfu values and emit
 * them through dgb, each followed by dfs(dataMngr, 1). Each pair uses the same range both ways.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// True when bxv(i, 3, 0) is 0 and at least one of three tests holds: bxv(4, 3), bxv(4, 20), or
	/// bxv(6, 3) together with cby on anlage. The attribute marshals the bool as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ccg(CObject5579_160* i, int anlage)
	{
		int result;
		if ((bxv(i, 4, 3) != 0 || bxv(i, 4, 20) != 0 || (bxv(i, 6, 3) != 0 && cby(i, anlage))) && bxv(i, 3, 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// anlage is ignored here and in cci through ccm. Every one of them requires bxv(i, 3, 0) to be
	/// 0 and bit 11 of its group to be clear.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cch(CObject5579_160* i, int anlage)
	{
		int result;
		if (bxv(i, 6, 3) != 0 && bxv(i, 6, 2) != 0 && bxv(i, 6, 11) == 0 && bxv(i, 3, 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cci(CObject5579_160* i, int anlage)
	{
		int result;
		if (bxv(i, 5, 3) != 0 && (bxv(i, 6, 2) != 0 || bxv(i, 5, 2) != 0) && bxv(i, 5, 11) == 0 && bxv(i, 3, 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Same shape as cci, but tests group 7 for bits 3 and 11. Bit 2 is still taken from group 6 or
	/// group 5.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ccj(CObject5579_160* i, int anlage)
	{
		int result;
		if (bxv(i, 7, 3) != 0 && (bxv(i, 6, 2) != 0 || bxv(i, 5, 2) != 0) && bxv(i, 7, 11) == 0 && bxv(i, 3, 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cck(CObject5579_160* i, int anlage)
	{
		int result;
		if (bxv(i, 6, 3) != 0 && bxv(i, 6, 11) == 0 && bxv(i, 3, 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ccl(CObject5579_160* i, int anlage)
	{
		int result;
		if (bxv(i, 5, 3) != 0 && bxv(i, 5, 11) == 0 && bxv(i, 3, 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ccm(CObject5579_160* i, int anlage)
	{
		int result;
		if (bxv(i, 7, 3) != 0 && bxv(i, 7, 11) == 0 && bxv(i, 3, 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Clears bits in block 0 under the same index mapping as its sibling routines: 0..5 go to bits
	/// 1..6, 6..11 go to bits 8..13. Offsets 46, 43 and 40 equal 28 + 3 × nConf for nConf 6, 5 and
	/// 4. They are therefore the same blocks that cfh reads.
	/// </summary>
	internal unsafe static void ccs(CObject5579_170* i)
	{
		if (cjr(i, 0) != 0)
		{
			cfg(i, 0, 1, 0);
		}
		if (cjr(i, 1) != 0)
		{
			cfg(i, 0, 2, 0);
		}
		if (cjr(i, 2) != 0)
		{
			cfg(i, 0, 3, 0);
		}
		if (cjr(i, 3) != 0)
		{
			cfg(i, 0, 4, 0);
		}
		if (cjr(i, 4) != 0)
		{
			cfg(i, 0, 5, 0);
		}
		if (cjr(i, 5) != 0)
		{
			cfg(i, 0, 6, 0);
		}
		if (cjr(i, 6) != 0)
		{
			cfg(i, 0, 8, 0);
		}
		if (cjr(i, 7) != 0)
		{
			cfg(i, 0, 9, 0);
		}
		if (cjr(i, 8) != 0)
		{
			cfg(i, 0, 10, 0);
		}
		if (cjr(i, 9) != 0)
		{
			cfg(i, 0, 11, 0);
		}
		if (cjr(i, 10) != 0)
		{
			cfg(i, 0, 12, 0);
		}
		if (cjr(i, 11) != 0)
		{
			cfg(i, 0, 13, 0);
		}
		if (cjr(i, 12) != 0 || cfc(i, (byte)14, (byte*)i + 46) != 0)
		{
			cfg(i, 0, 15, 0);
		}
		if (cjr(i, 13) != 0 || cfc(i, (byte)14, (byte*)i + 43) != 0)
		{
			cfg(i, 0, 16, 0);
		}
		if (cjr(i, 14) != 0 || cfc(i, (byte)16, (byte*)i + 46) != 0 || cfc(i, (byte)17, (byte*)i + 46) != 0 || (cfc(i, (byte)14, (byte*)i + 40) != 0 && g_intStartZeit_170 == g_intStopZeitt_170) || g_intExtKurzAdap_170 != 0)
		{
			cfg(i, 0, 17, 0);
		}
	}

	/// <summary>
	/// Example: nr = 10 gives shift 2, mask 4 and byte index 1, so the call tests bit 2 of
	/// xconf[1].
	/// </summary>
	internal unsafe static int cfc(CObject5579_170* i, byte nr, byte* xconf)
	{
		byte shift = (byte)(nr % 8);
		byte index = (byte)((uint)nr >> 3);
		byte mask = 1;
		if (shift > 0)
		{
			do
			{
				shift = (byte)(shift - 1);
				mask = (byte)(mask << 1);
			}
			while (shift > 0);
		}
		int result;
		if ((byte)(xconf[index] & mask) == mask)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Clears only the masked bit; the other bits of the byte keep their values.
	/// </summary>
	internal unsafe static void cfd(CObject5579_170* i, byte nr, byte* xconf)
	{
		byte shift = (byte)(nr % 8);
		byte index = (byte)((uint)nr >> 3);
		byte mask = 1;
		if (shift > 0)
		{
			do
			{
				shift = (byte)(shift - 1);
				mask = (byte)(mask << 1);
			}
			while (shift > 0);
		}
		byte* ptr = xconf + index;
		*ptr = (byte)(~mask & *ptr);
	}

	internal unsafe static void cfe(CObject5579_170* i, byte nr, byte* xconf)
	{
		byte shift = (byte)(nr % 8);
		byte index = (byte)((uint)nr >> 3);
		byte mask = 1;
		if (shift > 0)
		{
			do
			{
				shift = (byte)(shift - 1);
				mask = (byte)(mask << 1);
			}
			while (shift > 0);
		}
		xconf[index] = (byte)(xconf[index] | mask);
	}

	/// <summary>
	/// Configuration blocks are 3 bytes apart, starting at offset 4. The calculated blocks used by
	/// cfg and cfh start at offset 28. A block holds bits 0..23, so nBit 24 on nConf 0 reaches byte
	/// 31, which is bit 0 of nConf 1.
	/// </summary>
	internal unsafe static int cff(CObject5579_170* i, int nConf, int nBit)
	{
		return cfc(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
	}

	internal unsafe static void cfg(CObject5579_170* i, int nConf, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			cfe(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
		}
		else
		{
			cfd(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
		}
	}

	internal unsafe static int cfh(CObject5579_170* i, int nConf, int nBit)
	{
		return cfc(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
	}

	/// <summary>
	/// The block at offset 58 is filled by cii and written out by cij. Bits 1..33 occupy bytes
	/// 58..62, just below the next block at 63.
	/// </summary>
	internal unsafe static void cht(CObject5579_170* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			cfe(i, (byte)nBit, (byte*)i + 58);
		}
		else
		{
			cfd(i, (byte)nBit, (byte*)i + 58);
		}
	}

	internal unsafe static int chu(CObject5579_170* i, int nBit)
	{
		return cfc(i, (byte)nBit, (byte*)i + 58);
	}

	/// <summary>
	/// Bits 1..31 used by cik and cil fall in bytes 63..66.
	/// </summary>
	internal unsafe static void chv(CObject5579_170* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			cfe(i, (byte)nBit, (byte*)i + 63);
		}
		else
		{
			cfd(i, (byte)nBit, (byte*)i + 63);
		}
	}

	internal unsafe static int chw(CObject5579_170* i, int nBit)
	{
		return cfc(i, (byte)nBit, (byte*)i + 63);
	}

	/// <summary>
	/// Bits 1..31 used by cim and cin fall in bytes 68..71.
	/// </summary>
	internal unsafe static void chx(CObject5579_170* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			cfe(i, (byte)nBit, (byte*)i + 68);
		}
		else
		{
			cfd(i, (byte)nBit, (byte*)i + 68);
		}
	}

	internal unsafe static int chy(CObject5579_170* i, int nBit)
	{
		return cfc(i, (byte)nBit, (byte*)i + 68);
	}

	/// <summary>
	/// Bits 1..12 use bytes 73 and 74, ending just before cib's byte at 75.
	/// </summary>
	internal unsafe static void chz(CObject5579_170* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			cfe(i, (byte)nBit, (byte*)i + 73);
		}
		else
		{
			cfd(i, (byte)nBit, (byte*)i + 73);
		}
	}

	internal unsafe static int cia(CObject5579_170* i, int nBit)
	{
		return cfc(i, (byte)nBit, (byte*)i + 73);
	}

	/// <summary>
	/// cib and cic handle only bits 1 and 2, which both lie in byte 75.
	/// </summary>
	internal unsafe static void cib(CObject5579_170* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			cfe(i, (byte)nBit, (byte*)i + 75);
		}
		else
		{
			cfd(i, (byte)nBit, (byte*)i + 75);
		}
	}

	internal unsafe static int cic(CObject5579_170* i, int nBit)
	{
		return cfc(i, (byte)nBit, (byte*)i + 75);
	}

	/// <summary>
	/// Bits 1..12 use bytes 76 and 77.
	/// </summary>
	internal unsafe static void cid(CObject5579_170* i, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			cfe(i, (byte)nBit, (byte*)i + 76);
		}
		else
		{
			cfd(i, (byte)nBit, (byte*)i + 76);
		}
	}

	internal unsafe static int cie(CObject5579_170* i, int nBit)
	{
		return cfc(i, (byte)nBit, (byte*)i + 76);
	}

	/// <summary>
	/// Each dfu value sets its bit when nonzero and clears it when zero. Bit 0 of the block is
	/// never written.
	/// </summary>
	internal unsafe static void cii(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			cht(i, bit, dfu(dataMngr));
			bit++;
		}
		while (bit <= 33);
	}

	internal unsafe static void cij(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, chu(i, bit));
			dfs(dataMngr, 1);
			bit++;
		}
		while (bit <= 33);
	}

	internal unsafe static void cik(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			chv(i, bit, dfu(dataMngr));
			bit++;
		}
		while (bit <= 31);
	}

	internal unsafe static void cil(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, chw(i, bit));
			dfs(dataMngr, 1);
			bit++;
		}
		while (bit <= 31);
	}

	internal unsafe static void cim(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			chx(i, bit, dfu(dataMngr));
			bit++;
		}
		while (bit <= 31);
	}

	internal unsafe static void cin(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, chy(i, bit));
			dfs(dataMngr, 1);
			bit++;
		}
		while (bit <= 31);
	}

	internal unsafe static void cio(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			chz(i, bit, dfu(dataMngr));
			bit++;
		}
		while (bit <= 12);
	}

	internal unsafe static void cip(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, cia(i, bit));
			dfs(dataMngr, 1);
			bit++;
		}
		while (bit <= 12);
	}

	internal unsafe static void ciq(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			cib(i, bit, dfu(dataMngr));
			bit++;
		}
		while (bit <= 2);
	}

	internal unsafe static void cir(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, cic(i, bit));
			dfs(dataMngr, 1);
			bit++;
		}
		while (bit <= 2);
	}

	internal unsafe static void cis(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			cid(i, bit, dfu(dataMngr));
			bit++;
		}
		while (bit <= 12);
	}

	internal unsafe static void cit(CObject5579_170* i, CDataManager* dataMngr)
	{
		int bit = 1;
		do
		{
			dgb(dataMngr, cie(i, bit));
			dfs(dataMngr, 1);
			bit++;
		}
		while (bit <= 12);
	}

	/// <summary>
	/// ((short*)i)[27] is the 16-bit value at byte offset 54. The third slot being 1 implies the
	/// second slot is 1.
	/// </summary>
	internal unsafe static void ciu(CObject5579_170* i, CDataManager* dataMngr)
	{
		int anyActive;
		if (cfh(i, 6, 3) == 0 && cfh(i, 6, 2) == 0)
		{
			anyActive = 0;
		}
		else
		{
			anyActive = 1;
		}
		dgb(dataMngr, anyActive);
		dfs(dataMngr, 1);
		int modeTwoOrThree;
		if (cfh(i, 6, 2) != 0 && (((short*)i)[27] == 2 || ((short*)i)[27] == 3))
		{
			modeTwoOrThree = 1;
		}
		else
		{
			modeTwoOrThree = 0;
		}
		dgb(dataMngr, modeTwoOrThree);
		dfs(dataMngr, 1);
		int modeThree;
		if (cfh(i, 6, 2) != 0 && ((short*)i)[27] == 3)
		{
			modeThree = 1;
		}
		else
		{
			modeThree = 0;
		}
		dgb(dataMngr, modeThree);
		dfs(dataMngr, 1);
	}

	/// <summary>
	/// Emits 25 slots, three of them literal 0. The tail repeats indices 6, 7, 10, 11 and 16 with a
	/// zero between 7 and 10.
	/// </summary>
	internal unsafe static void civ(CObject5579_170* i, CDataManager* dataMngr)
	{
		dgb(dataMngr, cjr(i, 0));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 1));
		dfs(dataMngr, 1);
		dgb(dataMngr, 0);
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 6));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 7));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 8));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 9));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 10));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 11));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 16));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 4));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 5));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 15));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 12));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 13));
		dfs(dataMngr, 1);
		dgb(dataMngr, 0);
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 2));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 3));
		dfs(dataMngr, 1);
		int value;
		// ((short*)i)[26], the value at byte offset 52, is the application code; ciw and cix also
		// pass it to ciy.
		if (cjr(i, 14) != 0 && cjh(i, ((short*)i)[26]))
		{
			value = 1;
		}
		else
		{
			value = 0;
		}
		dgb(dataMngr, value);
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 6));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 7));
		dfs(dataMngr, 1);
		dgb(dataMngr, 0);
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 10));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 11));
		dfs(dataMngr, 1);
		dgb(dataMngr, cjr(i, 16));
		dfs(dataMngr, 1);
	}

	/// <summary>
	/// Writes four blocks of four slots, selected by the int fields at byte offsets 80, 84, 88 and
	/// 92. The first two blocks use bit 5 of group 6 and the last two use bit 5 of group 5. dfs
	/// runs even when a field is 0, so every block spans four slots.
	/// </summary>
	internal unsafe static void ciw(CObject5579_170* i, CDataManager* dataMngr)
	{
		ciy(i, ((short*)i)[26]);
		int conf6Bit5 = cfh(i, 6, 5);
		uint pass1 = 2u;
		do
		{
			if (((int*)i)[20] != 0)
			{
				int inverted;
				if (conf6Bit5 == 0)
				{
					inverted = 1;
				}
				else
				{
					inverted = 0;
				}
				dgb(dataMngr, inverted);
			}
			dfs(dataMngr, 1);
			if (((int*)i)[20] != 0)
			{
				dgb(dataMngr, conf6Bit5);
			}
			dfs(dataMngr, 1);
			pass1 -= 1u;
		}
		while (pass1 > 0u);
		uint pass2 = 2u;
		do
		{
			if (((int*)i)[21] != 0)
			{
				int inverted;
				if (conf6Bit5 == 0)
				{
					inverted = 1;
				}
				else
				{
					inverted = 0;
				}
				dgb(dataMngr, inverted);
			}
			dfs(dataMngr, 1);
			if (((int*)i)[21] != 0)
			{
				dgb(dataMngr, conf6Bit5);
			}
			dfs(dataMngr, 1);
			pass2 -= 1u;
		}
		while (pass2 > 0u);
		int conf5Bit5 = cfh(i, 5, 5);
		uint pass3 = 2u;
		do
		{
			if (((int*)i)[22] != 0)
			{
				int inverted;
				if (conf5Bit5 == 0)
				{
					inverted = 1;
				}
				else
				{
					inverted = 0;
				}
				dgb(dataMngr, inverted);
			}
			dfs(dataMngr, 1);
			if (((int*)i)[22] != 0)
			{
				dgb(dataMngr, conf5Bit5);
			}
			dfs(dataMngr, 1);
			pass3 -= 1u;
		}
		while (pass3 > 0u);
		uint pass4 = 2u;
		do
		{
			if (((int*)i)[23] != 0)
			{
				int inverted;
				if (conf5Bit5 == 0)
				{
					inverted = 1;
				}
				else
				{
					inverted = 0;
				}
				dgb(dataMngr, inverted);
			}
			dfs(dataMngr, 1);
			if (((int*)i)[23] != 0)
			{
				dgb(dataMngr, conf5Bit5);
			}
			dfs(dataMngr, 1);
			pass4 -= 1u;
		}
		while (pass4 > 0u);
	}

	/// <summary>
	/// Writes the ints at indices 20, 22, 26 and 24 twice, each time followed by a five-slot dfs
	/// step. It then writes 28, 22, 26, 24 and 25. The last slot is the tariff flag normalized to 0
	/// or 1.
	/// </summary>
	internal unsafe static void cix(CObject5579_170* i, CDataManager* dataMngr)
	{
		ciy(i, ((short*)i)[26]);
		dgb(dataMngr, ((int*)i)[20]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[22]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[26]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[24]);
		dfs(dataMngr, 1);
		dfs(dataMngr, 5);
		dgb(dataMngr, ((int*)i)[20]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[22]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[26]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[24]);
		dfs(dataMngr, 1);
		dfs(dataMngr, 5);
		dgb(dataMngr, ((int*)i)[28]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[22]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[26]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[24]);
		dfs(dataMngr, 1);
		dgb(dataMngr, ((int*)i)[25]);
		dfs(dataMngr, 1);
		int value;
		if (g_intTarifUmSchaltung_170 == 0)
		{
			value = 0;
		}
		else
		{
			value = 1;
		}
		dgb(dataMngr, value);
		dfs(dataMngr, 1);
	}

	/// <summary>
	/// Accepts 10–259 except 19.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ciz(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int result;
		if (tens >= 1 && tens <= 25 && (tens != 1 || anlage - tens * 10 != 9))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Accepts 30–34, 36–39, 40–59, 60, 100–109 and 250.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cja(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - tens * 10;
		int result;
		if ((tens == 3 && units != 5) || tens == 4 || tens == 5 || tens == 10 || ((tens == 6 || tens == 25) && units == 0))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Accepts 50–59, 60, 90–99, 120–139, 210–219 and 250.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjb(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - tens * 10;
		int result;
		if (tens == 5 || tens == 9 || tens == 12 || tens == 13 || tens == 21 || ((tens == 6 || tens == 25) && units == 0))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// False for round codes other than 20 and 110, and also for 35; true otherwise.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjc(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - tens * 10;
		int result;
		if ((units == 0 && tens != 11 && tens != 2) || (tens == 3 && units == 5))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// True for units 2, 4, 6 or 8 in any decade, plus 19, 119, 129, 139 and 219.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjd(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - tens * 10;
		int result;
		if (units != 0 && units % 2 == 0)
		{
			result = 1;
		}
		else if ((tens == 1 || tens == 11 || tens == 12 || tens == 13 || tens == 21) && units == 9)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Accepts 70–99, 110–139, 210–219 and 19.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cje(CObject5579_170* i, int anlage)
	{
		int result = (anlage / 10 == 7 || anlage / 10 == 8 || anlage / 10 == 9 || anlage / 10 == 11 || anlage / 10 == 12 || anlage / 10 == 13 || anlage / 10 == 21 || (anlage / 10 == 1 && anlage - anlage / 10 * 10 == 9)) ? 1 : 0;
		return (byte)result != 0;
	}

	/// <summary>
	/// Only code 20 passes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjf(CObject5579_170* i, int anlage)
	{
		return (byte)((anlage == 20) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Delegates to mitZP; i is ignored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjg(CObject5579_170* i, int anlage)
	{
		return mitZP(anlage);
	}

	/// <summary>
	/// True for units 3 or 4 in any decade, plus 17 and 18.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjh(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - tens * 10;
		int result;
		if (units == 3 || units == 4 || (tens == 1 && (units == 7 || units == 8)))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Accepts 15–19, 30–39, 50–59, 70–79, 91, 92 and 120–129.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cji(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - tens * 10;
		int result;
		if (tens == 3 || tens == 7 || tens == 5 || tens == 12 || (tens == 1 && units >= 5) || (tens == 9 && units >= 1 && units <= 2))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Accepts 30–34, 36–59 and 60.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjj(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int result;
		if ((tens == 3 && anlage - tens * 10 != 5) || tens == 4 || tens == 5 || anlage == 60)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Accepts 15–18, 20–29, 31–34, 36–39, 41–44, 51, 52 and 70–99.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjk(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - anlage / 10 * 10;
		int result;
		if ((tens == 1 && units >= 5 && units < 9) || tens == 2 || (tens == 3 && units >= 1 && units != 5) || (tens == 4 && units >= 1 && units < 5) || (tens == 5 && units >= 1 && units < 3) || (tens >= 7 && tens <= 9))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Accepts 20–29, 41–44, 80–89, 95 and 96.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjl(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int result;
		if (tens == 2 || (tens == 4 && anlage - anlage / 10 * 10 >= 1 && anlage - anlage / 10 * 10 < 5) || tens == 8 || (tens == 9 && (anlage - anlage / 10 * 10 == 5 || anlage - anlage / 10 * 10 == 6)))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// True only for 110, 113, 120, 130 and 210.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjm(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - anlage / 10 * 10;
		int result;
		if ((tens == 11 && (units == 0 || units == 3)) || anlage == 120 || anlage == 130 || anlage == 210)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// True only for 16, 18, 72, 82, 111, 112 and 114.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjn(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - anlage / 10 * 10;
		int result;
		if ((tens == 1 && (units == 6 || units == 8)) || ((tens == 7 || tens == 8) && units == 2) || (tens == 11 && (units == 1 || units == 2 || units == 4)))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// True for 45, 119, 129, 139 and 219.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjo(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - anlage / 10 * 10;
		int result;
		if (anlage == 45)
		{
			result = 1;
		}
		else if (tens == 11 || tens == 12 || tens == 13 || tens == 21)
		{
			result = ((units != 9) ? 0 : 1);
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// True for 19, 119, 129, 139 and 219.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjp(CObject5579_170* i, int anlage)
	{
		int tens = anlage / 10;
		int units = anlage - anlage / 10 * 10;
		int result;
		switch (tens)
		{
		case 1:
		case 11:
		case 12:
		case 13:
		case 21:
			result = ((units != 9) ? 0 : 1);
			break;
		default:
			result = 0;
			break;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Worked examples. 35 fails cjk, so it gives false. 31 passes cjk, cji and cja, so it gives
	/// true. 17 passes cjk and cji but not cja, so it gives false. 82 passes cjk but not cji, so it
	/// gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cjq(CObject5579_170* i, int anlage)
	{
		int result;
		if (cjk(i, anlage) && (!cji(i, anlage) || cja(i, anlage)))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}
}
