	internal unsafe partial class Module1
	{
		/// <summary>
		/// Emits 25 values in a fixed order. Each value is a crz call followed by crr(dataMngr, 1).
		/// Three of the slots are literal 0, and the rest come from bcw. The order does not follow
		/// bcw's index order. The last six slots repeat indices 6, 7, 10, 11 and 16, with a zero
		/// between 7 and 10. bho emits the same index order from bii, so a change here leaves the
		/// two layouts different unless both are edited.
		/// </summary>
		internal static void bcc(CObject5576_130* i, CDataManager* dataMngr)
		{
			Module1.crz(dataMngr, Module1.bcw(i, 0));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 1));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, 0);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 6));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 7));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 8));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 9));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 10));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 11));
			Module1.crr(dataMngr, 1);

			// bcw has no branch for index 16, nor for 15, 12 and 13 further down. Each of those
			// slots therefore always receives 0.
			Module1.crz(dataMngr, Module1.bcw(i, 16));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 4));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 5));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 15));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 12));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 13));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, 0);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 2));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 3));
			Module1.crr(dataMngr, 1);

			// bcw(i, 14) is already 1 whenever bcn holds for the application code. This slot
			// therefore equals bcn(m_Application) alone.
			int wert;
			if (Module1.bcw(i, 14) != 0 && Module1.bcn(i, i->m_Application))
			{
				wert = 1;
			}
			else
			{
				wert = 0;
			}
			Module1.crz(dataMngr, wert);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 6));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 7));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, 0);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 10));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 11));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bcw(i, 16));
			Module1.crr(dataMngr, 1);
		}

		/// <summary>
		/// Calls bcf with the application code first. It then emits four blocks of four slots,
		/// keyed by m_isBI, m_isSLP, m_isIE and m_isIA in that order. The first two blocks report
		/// the azq value for (6, 5); the last two report the value for (5, 5).
		/// </summary>
		internal static void bcd(CObject5576_130* i, CDataManager* dataMngr)
		{
			Module1.bcf(i, i->m_Application);
			int num2 = Module1.azq(i, 6, 5);
			uint num3 = 2u;
			// Each of the two passes emits the inverted value, then the raw value. crr runs even
			// when the flag is clear, so the block always spans four slots. Example: num2 = 1 with
			// m_isBI set gives 0, 1, 0, 1. With m_isBI clear, the four crr calls run with no crz
			// before them.
			do
			{
				if (i->m_isBI != 0)
				{
					int wert2;
					if (num2 == 0)
					{
						wert2 = 1;
					}
					else
					{
						wert2 = 0;
					}
					Module1.crz(dataMngr, wert2);
				}
				Module1.crr(dataMngr, 1);
				if (i->m_isBI != 0)
				{
					Module1.crz(dataMngr, num2);
				}
				Module1.crr(dataMngr, 1);
				num3 -= 1u;
			}
			while (num3 > 0u);
			uint num4 = 2u;
			do
			{
				if (i->m_isSLP != 0)
				{
					int wert3;
					if (num2 == 0)
					{
						wert3 = 1;
					}
					else
					{
						wert3 = 0;
					}
					Module1.crz(dataMngr, wert3);
				}
				Module1.crr(dataMngr, 1);
				if (i->m_isSLP != 0)
				{
					Module1.crz(dataMngr, num2);
				}
				Module1.crr(dataMngr, 1);
				num4 -= 1u;
			}
			while (num4 > 0u);
			// The IE and IA blocks share this second value, just as the BI and SLP blocks share
			// num2.
			int num5 = Module1.azq(i, 5, 5);
			uint num6 = 2u;
			do
			{
				if (i->m_isIE != 0)
				{
					int wert4;
					if (num5 == 0)
					{
						wert4 = 1;
					}
					else
					{
						wert4 = 0;
					}
					Module1.crz(dataMngr, wert4);
				}
				Module1.crr(dataMngr, 1);
				if (i->m_isIE != 0)
				{
					Module1.crz(dataMngr, num5);
				}
				Module1.crr(dataMngr, 1);
				num6 -= 1u;
			}
			while (num6 > 0u);
			uint num7 = 2u;
			do
			{
				if (i->m_isIA != 0)
				{
					int wert5;
					if (num5 == 0)
					{
						wert5 = 1;
					}
					else
					{
						wert5 = 0;
					}
					Module1.crz(dataMngr, wert5);
				}
				Module1.crr(dataMngr, 1);
				if (i->m_isIA != 0)
				{
					Module1.crz(dataMngr, num5);
				}
				Module1.crr(dataMngr, 1);
				num7 -= 1u;
			}
			while (num7 > 0u);
		}

		/// <summary>
		/// Calls bcf, then writes three groups separated by crr(dataMngr, 5). A crr call with no
		/// crz before it steps over a slot without writing. The first two groups are identical: BI,
		/// IE, skipped slot, SP. The third writes NA, IE, skipped slot, SP, BN and the tariff flag.
		/// </summary>
		internal static void bce(CObject5576_130* i, CDataManager* dataMngr)
		{
			Module1.bcf(i, i->m_Application);
			Module1.crz(dataMngr, i->m_isBI);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, i->m_isIE);
			Module1.crr(dataMngr, 1);

			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, i->m_isSP);
			Module1.crr(dataMngr, 1);

			Module1.crr(dataMngr, 5);

			Module1.crz(dataMngr, i->m_isBI);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, i->m_isIE);
			Module1.crr(dataMngr, 1);

			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, i->m_isSP);
			Module1.crr(dataMngr, 1);

			Module1.crr(dataMngr, 5);

			Module1.crz(dataMngr, i->m_isNA);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, i->m_isIE);
			Module1.crr(dataMngr, 1);

			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, i->m_isSP);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, i->m_isBN);
			Module1.crr(dataMngr, 1);

			int wert;
			// Any nonzero g_intTarifUmSchaltung becomes 1, so a stored 2 is written as 1.
			if (Module1.g_intTarifUmSchaltung == 0)
			{
				wert = 0;
			}
			else
			{
				wert = 1;
			}
			Module1.crz(dataMngr, wert);
			Module1.crr(dataMngr, 1);
		}

		/// <summary>
		/// i is unused. The code's tens digit must lie in 1..11, so 10..119 pass. C# integer
		/// division truncates toward zero, so 9 and -5 both give tens 0 and fail. 119 gives 11 and
		/// passes, while 120 gives 12 and fails.
		/// </summary>
		internal static bool bcg(CObject5576_130* i, int anlage)
		{
			int result;
			bool flag = anlage / 10 < 1 || anlage / 10 > 11;
			if (flag)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		/// <summary>
		/// Accepts codes 30–49 and 100–109 (tens 3, 4 or 10). bcx tests the same set.
		/// </summary>
		internal static bool bch(CObject5576_130* i, int anlage)
		{
			int num3 = anlage / 10;
			bool result;
			switch (num3)
			{
				case 3:
				case 4:
				case 10:
					result = true;
					return result;
			}
			result = false;
			return result;
		}

		/// <summary>
		/// num4 is anlage % 10 computed by subtraction. The result is false only for round codes
		/// other than 20 and 110. Examples: 30 gives false, 31 gives true, 110 gives true.
		/// </summary>
		internal static bool bci(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			int num4 = anlage - num * 10;
			bool result;
			if (num4 == 0 && num != 11 && num != 2)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// True for units 2, 4, 6 or 8, with the one exception 114. Examples: 112 gives true, 114
		/// gives false. 35 gives false because the unit is odd, and 40 gives false because the unit
		/// is zero.
		/// </summary>
		internal static bool bcj(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			int num2 = anlage - num * 10;
			int num3;
			bool result;
			if ((num2 == 0) || (num2 % 2 != 0))
			{
				num3 = 0;
			}
			else
			{
				if ((num != 11) || (num2 != 4))
				{
					num3 = 1;
				}
				else
				{
					num3 = 0;
				}
			}
			result = (num3 != 0);
			return result;
		}

		/// <summary>
		/// Accepts 70–89 and 110–119.
		/// </summary>
		internal static bool bck(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			bool result;

			switch (num)
			{
				case 7:
				case 8:
				case 11:
					result = true;
					return result;
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Only the exact code 20 passes; 21 does not.
		/// </summary>
		internal static bool bcl(CObject5576_130* i, int anlage)
		{
			return anlage == 20;
		}

		/// <summary>
		/// Delegates entirely to mitZP; i is ignored.
		/// </summary>
		internal static bool bcm(CObject5576_130* i, int anlage)
		{
			return Module1.mitZP(anlage);
		}

		/// <summary>
		/// True for units 3 or 4 in any decade, plus 17 and 18. Examples: 53 gives true, 17 gives
		/// true, 27 gives false.
		/// </summary>
		internal static bool bcn(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			int num2 = anlage - num * 10;
			bool result;
			if (num2 == 3 || num2 == 4 || (num == 1 && (num2 == 7 || num2 == 8)))
			{
				result = true;
				return result;
			}
			result = false;
			return result;
		}

		/// <summary>
		/// The switch accepts decades 3 and 7. The fall-through test then admits only tens 1 with
		/// units of 5 or more, so 15–19 pass and 14 does not.
		/// </summary>
		internal static bool bco(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			bool result;
			switch (num)
			{
				case 3:
				case 7:
					result = true;
					return result;
			}
			if (num != 1 || anlage - num * 10 < 5)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Accepts 30–49 only.
		/// </summary>
		internal static bool bcp(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			bool result;
			switch (num)
			{
				case 3:
				case 4:
					result = true;
					return result;
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Accepts 15–19, 20–29, 31–39, 41–44 and 70–89. Codes such as 14, 30, 40 and 45 fall
		/// outside these ranges and return false.
		/// </summary>
		internal static bool bcq(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			int num2 = anlage - num * 10;
			bool result;
			switch (num)
			{
				case 1:
					if (num2 < 5)
					{
						result = false;
					}
					else
					{
						result = true;
					}
					return result;
				case 2:
					result = true;
					return result;
				case 3:
					if (num2 < 1)
					{
						result = false;
					}
					else
					{
						result = true;
					}
					return result;
				case 4:
					if (num2 < 1 || num2 >= 5)
					{
						result = false;
					}
					else
					{
						result = true;
					}
					return result;
				case 7:
				case 8:
					result = true;
					return result;
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Accepts 20–29, 41–44 and 80–89. For decade 4, the unit must lie in 1..4.
		/// </summary>
		internal static bool bcr(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			int num2 = anlage - num * 10;
			bool result;
			if (num != 2)
			{
				if (num != 4)
				{
					if (num != 8)
					{
						result = false;
						return result;
					}
					result = true;
					return result;
				}
				if (num2 >= 1 && num2 < 5)
				{
					result = true;
					return result;
				}
				result = false;
				return result;
			}
			result = true;
			return result;
		}

		/// <summary>
		/// True only for 110 and 113.
		/// </summary>
		internal static bool bcs(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			int num2 = anlage - num * 10;
			bool result;
			if (num == 11)
			{
				if (num2 == 0)
				{
					result = true;
					return result;
				}
				if (num2 == 3)
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}

		/// <summary>
		/// True only for 16, 18, 72, 82, 111, 112 and 114. Decade 1 is checked for units 6 and 8
		/// only.
		/// </summary>
		internal static bool bct(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			int num2 = anlage - num * 10;
			bool result;
			if (num == 1)
			{
				if (num2 == 6)
				{
					result = true;
					return result;
				}
				if (num2 == 8)
				{
					result = true;
					return result;
				}
			}
			else
			{
				if ((num == 7 || num == 8) && num2 == 2)
				{
					result = true;
					return result;
				}
				if (num == 11 && (num2 == 1 || num2 == 2 || num2 == 4))
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Only code 45 passes.
		/// </summary>
		internal static bool bcu(CObject5576_130* i, int anlage)
		{
			return anlage == 45;
		}

		/// <summary>
		/// Worked examples. 35 passes bcq, bco and bch, so it gives true. 17 passes bcq and bco but
		/// not bch, so it gives false. 82 passes bcq but not bco, so it gives true. 72 passes bcq
		/// and bco but not bch, so it gives false.
		/// </summary>
		internal static bool bcv(CObject5576_130* i, int anlage)
		{
			bool result;
			if (Module1.bcq(i, anlage) && (!Module1.bco(i, anlage) || Module1.bch(i, anlage)))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns 1 or 0 for a slot index. Most branches pair a predicate on m_Application with an
		/// azl test on one of g_CalculatedMeasures[4], [5] or [6]. Index 6 and index 8 test only
		/// the predicate. Index 14 is an OR. Every match returns 1 immediately. Unmatched indices
		/// fall through to 0: 12, 13, 15, 16 and anything above 16.
		/// </summary>
		internal static byte bcw(CObject5576_130* i, byte nIndex)
		{
			byte result;
			if (nIndex == 0)
			{
				if (Module1.bcg(i, i->m_Application) && Module1.azl(i, 2, i->g_CalculatedMeasures[6]) != 0)
				{
					result = 1;
					return result;
				}
			}
			else if (nIndex == 1)
			{
				if (Module1.bch(i, i->m_Application))
				{
					if (Module1.azl(i, 2, i->g_CalculatedMeasures[5]) != 0)
					{
						result = 1;
						return result;
					}
				}
			}
			else if (nIndex == 5)
			{
				if (Module1.bch(i, i->m_Application))
				{
					if (Module1.azl(i, 1, i->g_CalculatedMeasures[5]) != 0)
					{
						result = 1;
						return result;
					}
				}
			}
			else if (nIndex == 2)
			{
				if (Module1.bci(i, i->m_Application))
				{
					if (Module1.azl(i, 1, i->g_CalculatedMeasures[4]) != 0)
					{
						result = 1;
						return result;
					}
				}
			}
			else if (nIndex == 3)
			{
				if (Module1.bci(i, i->m_Application))
				{
					if (Module1.azl(i, 2, i->g_CalculatedMeasures[4]) != 0)
					{
						result = 1;
						return result;
					}
				}
			}
			else if (nIndex == 14)
			{
				// Index 14 is 1 either from the code pattern or from azl bit 11 of
				// g_CalculatedMeasures[3], without needing both.
				if (Module1.bcn(i, i->m_Application) || Module1.azl(i, 11, i->g_CalculatedMeasures[3]) != 0)
				{
					result = 1;
					return result;
				}
			}
			else if (nIndex == 10)
			{
				if (Module1.bcg(i, i->m_Application))
				{
					if (Module1.azl(i, 3, i->g_CalculatedMeasures[6]) != 0)
					{
						result = 1;
						return result;
					}
				}
			}
			else if (nIndex == 11)
			{
				short anlage = i->m_Application;
				// Accepts bit 3 of group 5 for bch codes, or bit 3 of group 4 for bck codes.
				if ((Module1.bch(i, anlage) && Module1.azl(i, 3, i->g_CalculatedMeasures[5]) != 0) || (Module1.bck(i, anlage) && Module1.azl(i, 3, i->g_CalculatedMeasures[4]) != 0))
				{
					result = 1;
					return result;
				}
			}
			else if (nIndex == 6)
			{
				if (Module1.bcg(i, i->m_Application))
				{
					result = 1;
					return result;
				}
			}
			else if (nIndex == 7)
			{
				short anlage = i->m_Application;
				// Index 7 holds for bch codes, and for bck codes other than 110 and 113, which bcs
				// excludes.
				if (Module1.bch(i, anlage) || (Module1.bck(i, anlage) && !Module1.bcs(i, anlage)))
				{
					result = 1;
					return result;
				}
			}
			else if (nIndex == 8)
			{
				if (Module1.bcn(i, i->m_Application))
				{
					result = 1;
					return result;
				}
			}
			else if (nIndex == 4)
			{
				if (Module1.bcg(i, i->m_Application))
				{
					if (Module1.azl(i, 1, i->g_CalculatedMeasures[6]) != 0)
					{
						result = 1;
						return result;
					}
				}
			}
			else if (nIndex == 9)
			{
				if (Module1.bci(i, i->m_Application))
				{
					if (Module1.azl(i, 5, i->g_CalculatedMeasures[4]) != 0)
					{
						result = 1;
						return result;
					}
				}
			}
			result = 0;
			return result;
		}

		internal static bool bcx(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			bool result;
			switch (num)
			{
				case 3:
				case 4:
				case 10:
					result = true;
					return result;
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Accepts 70–99, 110–139 and 210–219.
		/// </summary>
		internal static bool bcy(CObject5576_130* i, int anlage)
		{
			int num = anlage / 10;
			bool result;
			switch (num)
			{
				case 7:
				case 8:
				case 9:
				case 11:
				case 12:
				case 13:
				case 21:
					result = true;
					return result;
			}
			result = false;
			return result;
		}

		/// <summary>
		/// anlage matters only through bcq, and only when the azq (4, 3) test fails. All routes
		/// also require azq (3, 0) to be 0.
		/// </summary>
		internal static bool bcz(CObject5576_130* i, int anlage)
		{
			bool result;
			if (Module1.azq(i, 4, 3) != 0 || (Module1.azq(i, 6, 3) != 0 && Module1.bcq(i, anlage)))
			{
				if (Module1.azq(i, 3, 0) == 0)
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}

		/// <summary>
		/// anlage is unused. Like bdb, bdc and bdd, this requires azq (3, 0) to be 0 and bit 11 of
		/// the tested group to be clear.
		/// </summary>
		internal static bool bda(CObject5576_130* i, int anlage)
		{
			bool result;
			if (Module1.azq(i, 6, 3) != 0 && Module1.azq(i, 6, 2) != 0 && Module1.azq(i, 6, 11) == 0 && Module1.azq(i, 3, 0) == 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Bit 2 may come from group 6 or group 5, while bits 3 and 11 are read from group 5.
		/// </summary>
		internal static bool bdb(CObject5576_130* i, int anlage)
		{
			bool result;
			if (Module1.azq(i, 5, 3) != 0 && (Module1.azq(i, 6, 2) != 0 || Module1.azq(i, 5, 2) != 0) && Module1.azq(i, 5, 11) == 0 && Module1.azq(i, 3, 0) == 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		internal static bool bdc(CObject5576_130* i, int anlage)
		{
			bool result;
			if (Module1.azq(i, 6, 3) != 0 && Module1.azq(i, 6, 11) == 0 && Module1.azq(i, 3, 0) == 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		internal static bool bdd(CObject5576_130* i, int anlage)
		{
			bool result;
			if (Module1.azq(i, 5, 3) != 0 && Module1.azq(i, 5, 11) == 0 && Module1.azq(i, 3, 0) == 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Only clears bits in g_CalculatedMeasures[0], because bfb is called with bSet 0. Nothing
		/// here sets a bit. bii index k maps to bit k + 1 for 0..5 and to bit k + 2 for 6..11. Bits
		/// 7 and 14 are therefore never touched.
		/// </summary>
		internal static void bdl(CObject5576_140* i)
		{
			if (Module1.bii(i, 0) != 0)
			{
				Module1.bfb(i, 0, 1, 0);
			}

			if (Module1.bii(i, 1) != 0)
			{
				Module1.bfb(i, 0, 2, 0);
			}

			if (Module1.bii(i, 2) != 0)
			{
				Module1.bfb(i, 0, 3, 0);
			}

			if (Module1.bii(i, 3) != 0)
			{
				Module1.bfb(i, 0, 4, 0);
			}

			if (Module1.bii(i, 4) != 0)
			{
				Module1.bfb(i, 0, 5, 0);
			}

			if (Module1.bii(i, 5) != 0)
			{
				Module1.bfb(i, 0, 6, 0);
			}

			if (Module1.bii(i, 6) != 0)
			{
				Module1.bfb(i, 0, 8, 0);
			}

			if (Module1.bii(i, 7) != 0)
			{
				Module1.bfb(i, 0, 9, 0);
			}

			if (Module1.bii(i, 8) != 0)
			{
				Module1.bfb(i, 0, 10, 0);
			}

			if (Module1.bii(i, 9) != 0)
			{
				Module1.bfb(i, 0, 11, 0);
			}

			if (Module1.bii(i, 10) != 0)
			{
				Module1.bfb(i, 0, 12, 0);
			}

			if (Module1.bii(i, 11) != 0)
			{
				Module1.bfb(i, 0, 13, 0);
			}

			// Bit 15 is also cleared when bit 14 of g_CalculatedMeasures[6] is set; the next test
			// does the same for bit 16 with group 5.
			if (Module1.bii(i, 12) != 0 || Module1.bex(i, 14, i->g_CalculatedMeasures[6]) != 0)
			{
				Module1.bfb(i, 0, 15, 0);
			}
			if (Module1.bii(i, 13) != 0 || Module1.bex(i, 14, i->g_CalculatedMeasures[5]) != 0)
			{
				Module1.bfb(i, 0, 16, 0);
			}
			// Bit 17 is cleared by any of five conditions. One of them is bit 14 of group 4
			// combined with equal start and stop times.
			if (Module1.bii(i, 14) != 0 || Module1.bex(i, 16, i->g_CalculatedMeasures[6]) != 0 || Module1.bex(i, 17, i->g_CalculatedMeasures[6]) != 0 || (Module1.bex(i, 14, i->g_CalculatedMeasures[4]) != 0 && Module1.g_intStartZeit_140 == Module1.g_intStopZeit_140) || Module1.g_intExtKurzAdap_140 != 0)
			{
				Module1.bfb(i, 0, 17, 0);
			}
		}

		/// <summary>
		/// Bit nr lives in byte nr &gt;&gt; 3 at position nr % 8. Adding 255 in unchecked byte
		/// arithmetic subtracts 1, so the loop builds the mask 1 &lt;&lt; (nr % 8). Example: nr =
		/// 17 gives mask 2 in byte 2. The result is 1 if that bit is set. xconf must hold at least
		/// nr / 8 + 1 bytes.
		/// </summary>
		internal static int bex(CObject5576_140* i, byte nr, byte* xconf)
		{
			byte num2;
			byte num3;
			// Neither checked cast can throw, since nr % 8 is at most 7 and nr >> 3 is at most 31.
			num2 = checked((byte)(nr % 8));
			num3 = checked((byte)(nr >> 3));
			byte num = 1;
			if (num2 > 0)
			{
				unchecked
				{
					do
					{
						num2 = (byte)((int)num2 + 255);
						num = (byte)((int)num << 1);
					}
					while (num2 > 0);
				}
			}
			return ((checked((int)xconf[(int)num3]) & (int)num) != (int)num) ? 0 : 1;
		}

		/// <summary>
		/// Builds the same mask as bex and clears only that bit, leaving the other seven bits of
		/// the byte unchanged.
		/// </summary>
		internal static void bey(CObject5576_140* i, byte nr, byte* xconf)
		{
			byte num;
			byte nr2;
			num = checked((byte)(nr % 8));
			nr2 = checked((byte)(nr >> 3));
			byte num2 = 1;
			if (num > 0)
			{
				unchecked
				{
					do
					{
						num = (byte)((int)num + 255);
						num2 = (byte)((int)num2 << 1);
					}
					while (num > 0);
				}
			}
			xconf[(int)nr2] = (byte)(xconf[(int)nr2] & ~num2);
		}

		/// <summary>
		/// Sets the bit with OR; a bit that is already set stays set.
		/// </summary>
		internal static void bez(CObject5576_140* i, byte nr, byte* xconf)
		{
			byte num;
			byte nr2;
			num = checked((byte)(nr % 8));
			nr2 = checked((byte)(nr >> 3));
			byte num2 = 1;
			if (num > 0)
			{
				unchecked
				{
					do
					{
						num = (byte)((int)num + 255);
						num2 = (byte)((int)num2 << 1);
					}
					while (num > 0);
				}
			}
			xconf[(int)nr2] = (byte)(xconf[(int)nr2] | num2);
		}

		/// <summary>
		/// Reads g_MeasureConf, while bfb writes g_CalculatedMeasures. The read that matches bfb is
		/// therefore exeFunc2_140, not this method. nBit is cast to byte, so 257 wraps to bit 1.
		/// </summary>
		internal static int bfa(CObject5576_140* i, int nConf, int nBit)
		{
			return Module1.bex(i, (byte)nBit, i->g_MeasureConf[nConf]);
		}

		internal static void bfb(CObject5576_140* i, int nConf, int nBit, int bSet)
		{
			if (bSet != 0)
			{
				Module1.bez(i, (byte)nBit, i->g_CalculatedMeasures[nConf]);
			}
			else
			{
				Module1.bey(i, (byte)nBit, i->g_CalculatedMeasures[nConf]);
			}
		}

		internal static int exeFunc2_140(CObject5576_140* i, int nConf, int nBit)
		{
			return Module1.bex(i, (byte)nBit, i->g_CalculatedMeasures[nConf]);
		}

		/// <summary>
		/// Set or clear, and read, one bit of g_Lockup_Measure. The setter/getter pairs that follow
		/// apply the same pattern to the other blocks.
		/// </summary>
		internal static void bgq(CObject5576_140* i, int nBit, int bSet)
		{
			if (bSet != 0)
			{
				Module1.bez(i, (byte)nBit, i->g_Lockup_Measure);
			}
			else
			{
				Module1.bey(i, (byte)nBit, i->g_Lockup_Measure);
			}
		}
		internal static int bgr(CObject5576_140* i, int nBit)
		{
			return Module1.bex(i, (byte)nBit, i->g_Lockup_Measure);
		}
		internal static void bgs(CObject5576_140* i, int nBit, int bSet)
		{
			if (bSet != 0)
			{
				Module1.bez(i, (byte)nBit, i->g_Blocking_Comparison);
			}
			else
			{
				Module1.bey(i, (byte)nBit, i->g_Blocking_Comparison);
			}
		}
		internal static int bgt(CObject5576_140* i, int nBit)
		{
			return Module1.bex(i, (byte)nBit, i->g_Blocking_Comparison);
		}

		internal static void bgu(CObject5576_140* i, int nBit, int bSet)
		{
			if (bSet != 0)
			{
				Module1.bez(i, (byte)nBit, i->g_Frost_Message);
			}
			else
			{
				Module1.bey(i, (byte)nBit, i->g_Frost_Message);
			}
		}
		internal static int bgv(CObject5576_140* i, int nBit)
		{
			return Module1.bex(i, (byte)nBit, i->g_Frost_Message);
		}

		internal static void bgw(CObject5576_140* i, int nBit, int bSet)
		{
			if (bSet != 0)
			{
				Module1.bez(i, (byte)nBit, i->g_Frost_Indicator);
			}
			else
			{
				Module1.bey(i, (byte)nBit, i->g_Frost_Indicator);
			}
		}
		internal static int bgx(CObject5576_140* i, int nBit)
		{
			return Module1.bex(i, (byte)nBit, i->g_Frost_Indicator);
		}
		internal static void bgy(CObject5576_140* i, int nBit, int bSet)
		{
			if (bSet != 0)
			{
				Module1.bez(i, (byte)nBit, i->g_Max_Measure);
			}
			else
			{
				Module1.bey(i, (byte)nBit, i->g_Max_Measure);
			}
		}
		internal static int bgz(CObject5576_140* i, int nBit)
		{
			return Module1.bex(i, (byte)nBit, i->g_Max_Measure);
		}

		/// <summary>
		/// Loads bits 1..33 of g_Lockup_Measure from successive crt values; nonzero sets a bit and
		/// zero clears it. Bit 0 is never written. Bit 33 falls in byte 4, so the block needs five
		/// bytes. bhe writes the same bits back out in the same order.
		/// </summary>
		internal static void bhd(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.bgq(i, num, Module1.crt(dataMngr));
				num++;
			}
			while (num <= 33);
		}

		internal static void bhe(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.crz(dataMngr, Module1.bgr(i, num));
				Module1.crr(dataMngr, 1);
				num++;
			}
			while (num <= 33);
		}

		/// <summary>
		/// 31 bits, 1..31, fit in bytes 0..3 of g_Blocking_Comparison, which bhg reads back.
		/// </summary>
		internal static void bhf(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.bgs(i, num, Module1.crt(dataMngr));
				num++;
			}
			while (num <= 31);
		}

		internal static void bhg(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.crz(dataMngr, Module1.bgt(i, num));
				Module1.crr(dataMngr, 1);
				num++;
			}
			while (num <= 31);
		}

		/// <summary>
		/// Bits 1..12 span bytes 0 and 1 of g_Frost_Message.
		/// </summary>
		internal static void bhh(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.bgu(i, num, Module1.crt(dataMngr));
				num++;
			}
			while (num <= 12);
		}

		internal static void bhi(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.crz(dataMngr, Module1.bgv(i, num));
				Module1.crr(dataMngr, 1);
				num++;
			}
			while (num <= 12);
		}

		/// <summary>
		/// Only bits 1 and 2 of g_Frost_Indicator are transferred.
		/// </summary>
		internal static void bhj(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.bgw(i, num, Module1.crt(dataMngr));
				num++;
			}
			while (num <= 2);
		}

		internal static void bhk(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.crz(dataMngr, Module1.bgx(i, num));
				Module1.crr(dataMngr, 1);
				num++;
			}
			while (num <= 2);
		}

		/// <summary>
		/// Bits 1..12 of g_Max_Measure, matched by bhm.
		/// </summary>
		internal static void bhl(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.bgy(i, num, Module1.crt(dataMngr));
				num++;
			}
			while (num <= 12);
		}

		internal static void bhm(CObject5576_140* i, CDataManager* dataMngr)
		{
			int num = 1;
			do
			{
				Module1.crz(dataMngr, Module1.bgz(i, num));
				Module1.crr(dataMngr, 1);
				num++;
			}
			while (num <= 12);
		}

		/// <summary>
		/// Writes three slots. The first is whether bit 3 or bit 2 of group 6 is set. The second is
		/// bit 2 with m_Anlage 2 or 3. The third is bit 2 with m_Anlage 3. The third being 1
		/// implies the second is 1.
		/// </summary>
		internal static void bhn(CObject5576_140* i, CDataManager* dataMngr)
		{
			int wert;
			short cpa;
			int wert3;
			if (Module1.exeFunc2_140(i, 6, 3) == 0 && Module1.exeFunc2_140(i, 6, 2) == 0)
			{
				wert = 0;
			}
			else
			{
				wert = 1;
			}
			Module1.crz(dataMngr, wert);
			Module1.crr(dataMngr, 1);
			cpa = i->m_Anlage;
			if (Module1.exeFunc2_140(i, 6, 2) != 0 && (cpa == 2 || cpa == 3))
			{
				wert3 = 1;
			}
			else
			{
				wert3 = 0;
			}
			Module1.crz(dataMngr, wert3);
			Module1.crr(dataMngr, 1);
			int wert2;
			if (Module1.exeFunc2_140(i, 6, 2) != 0 && i->m_Anlage == 3)
			{
				wert2 = 1;
			}
			else
			{
				wert2 = 0;
			}
			Module1.crz(dataMngr, wert2);
			Module1.crr(dataMngr, 1);
		}

		/// <summary>
		/// Uses the same index order and zero slots as bcc. It takes values from bii, and its one
		/// derived slot uses bhz instead of bcn.
		/// </summary>
		internal static void bho(CObject5576_140* i, CDataManager* dataMngr)
		{
			Module1.crz(dataMngr, Module1.bii(i, 0));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 1));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, 0);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 6));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 7));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 8));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 9));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 10));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 11));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 16));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 4));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 5));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 15));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 12));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 13));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, 0);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 2));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 3));
			Module1.crr(dataMngr, 1);

			int wert;
			if (Module1.bii(i, 14) != 0 && Module1.bhz(i, i->m_Application))
			{
				wert = 1;
			}
			else
			{
				wert = 0;
			}
			Module1.crz(dataMngr, wert);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 6));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 7));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, 0);
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 10));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 11));
			Module1.crr(dataMngr, 1);

			Module1.crz(dataMngr, Module1.bii(i, 16));
			Module1.crr(dataMngr, 1);
		}
	}
