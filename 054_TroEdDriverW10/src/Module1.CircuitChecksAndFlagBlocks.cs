/*
 * Classifies a plant type code by its tens group (anlage/10) and last decimal digit, and combines
 * these predicates with bit tests on regions of the object to decide whether a function is
 * available. Bit helpers address 3-byte entries in tables at offsets 4 and 28 and five flag blocks
 * from offset 88; ReadBlock and WriteBlock pairs fill these blocks from crt and emit them through
 * crz. Writers emit fixed sequences of crz values, each followed by crr, built from those bits,
 * from int fields starting at offset 104 and from g_int globals. The tariff and output writers
 * first pass the plant type at offset 52 to bnh or bta.
 */
using System.Runtime.InteropServices;

    internal partial class Module1
    {
        /// <summary>
        /// Calls bnh with the plant type at offset 52 before reading any field. It then emits the
        /// ints at offsets 104, 112 and 120 twice, and a third round with offset 136 in place of
        /// 104 and offset 124 appended. It ends with the tariff-switch global as 0 or 1.
        /// crr(dataMngr,1) follows each value, and the extra crr(1) and crr(5) calls have no value
        /// of their own.
        /// </summary>
        internal static unsafe void WriteTariffSettings150(CObject5576_150* i, CDataManager* dataMngr)
        {
            bnh(i, *(short*)((byte*)i + 52));
            crz(dataMngr, *(int*)((byte*)i + 104));
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 112));
            crr(dataMngr, 1);
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 120));
            crr(dataMngr, 1);
            crr(dataMngr, 5);
            crz(dataMngr, *(int*)((byte*)i + 104));
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 112));
            crr(dataMngr, 1);
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 120));
            crr(dataMngr, 1);
            crr(dataMngr, 5);
            crz(dataMngr, *(int*)((byte*)i + 136));
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 112));
            crr(dataMngr, 1);
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 120));
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 124));
            crr(dataMngr, 1);
            int num;
            // Any nonzero global is written as 1; e.g. 7 becomes 1.
            if (g_intTarifUmSchaltung_150 == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            int num2 = num;
            crz(dataMngr, num2);
            crr(dataMngr, 1);
        }

        /// <summary>
        /// True for tens groups 1 to 11 except code 19. So 15 and 110 pass, while 19, 5 (group 0)
        /// and 120 (group 12) fail.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool HasCircuit1(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            if (num >= 1 && num <= 11)
            {
                if (num != 1 || anlage - num * 10 != 9)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True for tens groups 3, 4 and 10, i.e. 30–49 and 100–109.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool HasCircuit2(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            if (num2 == 3 || num2 == 4 || num2 == 10)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// False only when the last digit is 0 and the group is neither 2 nor 11. So 30 and 0 fail,
        /// while 20, 110 and 31 pass.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool HasCircuit3(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            if (anlage - num2 * 10 == 0 && num2 != 11 && num2 != 2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Even nonzero last digits (2, 4, 6, 8) match, except for 114. Of the remaining codes only
        /// 19 and 119 match. So 14 and 82 pass, while 114 and 13 fail.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetA(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            int num3 = anlage - num2 * 10;
            if (num3 != 0 && num3 % 2 == 0)
            {
                return num2 != 11 || num3 != 4;
            }
            return (num2 == 1 || num2 == 11) && num3 == 9;
        }

        /// <summary>
        /// True for groups 7, 8 and 11 and for code 19.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetB(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            if (num2 != 7 && num2 != 8 && num2 != 11 && (num2 != 1 || anlage - num * 10 != 9))
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool IsScheme20(CObject5576_150* i, int anlage)
        {
            return anlage == 20;
        }

        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool HasZp(CObject5576_150* i, int anlage)
        {
            return mitZP(anlage);
        }

        /// <summary>
        /// Any code whose last digit is 3 or 4 matches, whatever its group; otherwise only 17 and
        /// 18 match. For example 113 passes and 27 fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetC(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = anlage - num * 10;
            int num3 = num2;
            if (num3 != 3 && num3 != 4)
            {
                int num4 = num;
                if (num4 != 1)
                {
                    return false;
                }

                int num5 = num3;
                if (num5 != 7 && num5 != 8)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True for groups 3 and 7 and for 15–19.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetD(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            if (num2 != 3 && num2 != 7 && (num2 != 1 || anlage - num * 10 < 5))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True for 30 through 49.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetE(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            if (num2 != 3 && num2 != 4)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches 15–18, all of group 2, 31–39, 41–44 and groups 7 and 8. Unlike IsInSystemSetC,
        /// it excludes 19.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetF(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = anlage - num * 10;
            int num3 = num;
            switch (num3)
            {
                case 1:
                    return num2 >= 5 && num2 != 9;
                case 2:
                    return true;
                case 3:
                    return num2 >= 1;
                case 4:
                    return num2 >= 1 && num2 < 5;
                case 7:
                case 8:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Matches groups 2 and 8 and 41–44, the same codes as IsInSystemSetD.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetG(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = anlage - num * 10;
            int num3 = num;
            switch (num3)
            {
                case 2:
                case 8:
                    return true;
                case 4:
                    return num2 >= 1 && num2 < 5;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Matches exactly 110 and 113.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetH(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = anlage - num * 10;
            if (num == 11 && (num2 == 0 || num2 == 3))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches 16, 18, 72, 82, 111, 112 and 114, the same codes as IsInSystemSetE. Each group
        /// branch rejects every other last digit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetI(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = anlage - num * 10;
            int num3 = num;
            if (num3 != 1)
            {
                if (num3 != 7 && num3 != 8)
                {
                    if (num3 != 11)
                    {
                        return false;
                    }

                    int num4 = num2;
                    if (num4 != 1 && num4 != 2 && num4 != 4)
                    {
                        return false;
                    }
                }
                else if (num2 != 2)
                {
                    return false;
                }
            }
            else
            {
                int num5 = num2;
                if (num5 != 6 && num5 != 8)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Matches 45, 19 and 119. &amp;&amp; binds before ||, so outside 45 the test is (group 1
        /// or group 11) together with last digit 9.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetJ(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            int num3 = anlage - num * 10;
            if (anlage != 45)
            {
                if (num2 != 1 && num2 != 11 || num3 != 9)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps a code of MatchesSchemeSetF unless it is in MatchesSchemeSetD without being in
        /// HasCircuit2. That leaves group 2, 31–39, 41–44 and group 8. For example 35 is in F, D
        /// and HasCircuit2 and passes, while 72 is in F and D but not HasCircuit2 and fails, as do
        /// 15–18.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool MatchesSchemeSetK(CObject5576_150* i, int anlage)
        {
            if (MatchesSchemeSetF(i, anlage))
            {
                if (!MatchesSchemeSetD(i, anlage) || HasCircuit2(i, anlage))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches only 19 and 119.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetL(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            int num3 = anlage - num * 10;
            if ((num2 != 1 && num2 != 11 || num3 != 9))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the plant type at offset 52 and, per nIndex, requires a circuit or scheme
        /// predicate on it together with a bkl test on one of the regions at offsets 46, 43, 40 or
        /// 37. A passing case breaks out of the switch to the final return 1, and a failed check
        /// returns 0. The index-to-bit pairing is the same as in IsFunctionAvailable, with
        /// HasCircuit1/2/3 and MatchesSchemeSetB, C and H in the predicate positions.
        /// </summary>
        internal static unsafe byte CheckEx60870(CObject5576_150* i, byte nIndex)
        {
            switch (nIndex)
            {
                case 0:
                    if (HasCircuit1(i, *(short*)((byte*)i + 52)) && bkl(i, 2, (byte*)i + 46) != 0)
                    {
                        break;
                    }
                    return 0;
                case 1:
                    if (HasCircuit2(i, *(short*)((byte*)i + 52)) && bkl(i, 2, (byte*)i + 43) != 0)
                    {
                        break;
                    }
                    return 0;
                case 5:
                    if (HasCircuit2(i, *(short*)((byte*)i + 52)) && bkl(i, 1, (byte*)i + 43) != 0)
                    {
                        break;
                    }
                    return 0;
                case 2:
                    if (HasCircuit3(i, *(short*)((byte*)i + 52)) && bkl(i, 1, (byte*)i + 40) != 0)
                    {
                        break;
                    }
                    return 0;
                case 3:
                    if (HasCircuit3(i, *(short*)((byte*)i + 52)) && bkl(i, 2, (byte*)i + 40) != 0)
                    {
                        break;
                    }
                    return 0;
                // Index 14 is the one case where either condition suffices. It fails only when the
                // code is outside MatchesSchemeSetC and bit 11 at offset 37 is clear.
                case 14:
                    if (!MatchesSchemeSetC(i, *(short*)((byte*)i + 52)) && bkl(i, 11, (byte*)i + 37) == 0)
                    {
                        return 0;
                    }
                    break;
                case 10:
                    if (HasCircuit1(i, *(short*)((byte*)i + 52)) && bkl(i, 3, (byte*)i + 46) != 0)
                    {
                        break;
                    }
                    return 0;
                case 11:
                    {
                        short num = *(short*)((byte*)i + 52);
                        // Fails only when both alternatives fail: HasCircuit2 with bit 3 at offset
                        // 43, and MatchesSchemeSetB with bit 3 at offset 40. For example plant 72
                        // with bit 3 at offset 40 set passes through the second alternative.
                        if ((!HasCircuit2(i, num) || bkl(i, 3, (byte*)i + 43) == 0) && !(MatchesSchemeSetB(i, num) && bkl(i, 3, (byte*)i + 40) != 0))
                        {
                            return 0;
                        }
                        break;
                    }
                case 6:
                    if (!HasCircuit1(i, *(short*)((byte*)i + 52)))
                    {
                        return 0;
                    }
                    break;
                case 7:
                    {
                        short num2 = *(short*)((byte*)i + 52);
                        // Passes for HasCircuit2 codes, or for MatchesSchemeSetB codes other than
                        // 110 and 113; no bit test is involved.
                        if (!HasCircuit2(i, num2) && !(MatchesSchemeSetB(i, num2) && !MatchesSchemeSetH(i, num2)))
                        {
                            return 0;
                        }
                        break;
                    }
                case 8:
                    if (!MatchesSchemeSetC(i, *(short*)((byte*)i + 52)))
                    {
                        return 0;
                    }
                    break;
                case 4:
                    if (HasCircuit1(i, *(short*)((byte*)i + 52)) && bkl(i, 1, (byte*)i + 46) != 0)
                    {
                        break;
                    }
                    return 0;
                default:
                    // Only index 9 can reach return 1 from here; every other unlisted index, such
                    // as 12, 13 or 15, returns 0.
                    if (nIndex != 9 || !(HasCircuit3(i, *(short*)((byte*)i + 52)) && bkl(i, 5, (byte*)i + 40) != 0))
                    {
                        return 0;
                    }
                    break;
            }
            return 1;
        }

        /// <summary>
        /// Same test as HasCircuit2: groups 3, 4 and 10.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetM(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            if (num2 == 3 || num2 == 4 || num2 == 10)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as MatchesSchemeSetB: groups 7, 8, 11 and code 19.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool MatchesSchemeSetN(CObject5576_150* i, int anlage)
        {
            int num = anlage / 10;
            int num2 = num;
            if (num2 != 7 && num2 != 8 && num2 != 11 && (num2 != 1 || anlage - num * 10 != 9))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs bkq(i,3,0) to be zero, as all five CheckConfig methods do. It also needs
        /// bkq(i,4,3) or bkq(i,4,20) nonzero, or bkq(i,6,3) nonzero for an anlage in
        /// MatchesSchemeSetF. anlage matters only in that last alternative.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool CheckConfigA(CObject5576_150* i, int anlage)
        {
            if ((bkq(i, 4, 3) != 0 || bkq(i, 4, 20) != 0 || (bkq(i, 6, 3) != 0 && MatchesSchemeSetF(i, anlage))) && bkq(i, 3, 0) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs bkq(i,6,3) and bkq(i,6,2) nonzero with bkq(i,6,11) zero. CheckConfigD is the same
        /// test without the bkq(i,6,2) condition.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool CheckConfigB(CObject5576_150* i, int anlage)
        {
            if (bkq(i, 6, 3) != 0 && bkq(i, 6, 2) != 0 && bkq(i, 6, 11) == 0 && bkq(i, 3, 0) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs bkq(i,5,3) nonzero, either bkq(i,6,2) or bkq(i,5,2) nonzero, and bkq(i,5,11) zero.
        /// CheckConfigE drops the middle condition.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool CheckConfigC(CObject5576_150* i, int anlage)
        {
            if (bkq(i, 5, 3) != 0 && (bkq(i, 6, 2) != 0 || bkq(i, 5, 2) != 0) && bkq(i, 5, 11) == 0 && bkq(i, 3, 0) == 0)
            {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool CheckConfigD(CObject5576_150* i, int anlage)
        {
            if (bkq(i, 6, 3) != 0 && bkq(i, 6, 11) == 0 && bkq(i, 3, 0) == 0)
            {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]

        internal static unsafe bool CheckConfigE(CObject5576_150* i, int anlage)
        {
            if (bkq(i, 5, 3) != 0 && bkq(i, 5, 11) == 0 && bkq(i, 3, 0) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For each index 0 to 13 with a nonzero bts result, clears one bit of entry 0 in the table
        /// at offset 28 (bytes 28–30). Indices 0–5 map to bits 1–6 and indices 6–11 to bits 8–13,
        /// so bits 7 and 14 are not touched here. Indices 12 and 13 also clear bits 15 and 16 when
        /// bit 14 of the region at offset 46 or 43, respectively, is set.
        /// </summary>
        internal static unsafe void ClearUnavailableFunctions(CObject5576_160* i)
        {
            if (bts(i, 0) != 0)
            {
                SetParamBit(i, 0, 1, 0);
            }
            if (bts(i, 1) != 0)
            {
                SetParamBit(i, 0, 2, 0);
            }
            if (bts(i, 2) != 0)
            {
                SetParamBit(i, 0, 3, 0);
            }
            if (bts(i, 3) != 0)
            {
                SetParamBit(i, 0, 4, 0);
            }
            if (bts(i, 4) != 0)
            {
                SetParamBit(i, 0, 5, 0);
            }
            if (bts(i, 5) != 0)
            {
                SetParamBit(i, 0, 6, 0);
            }
            if (bts(i, 6) != 0)
            {
                SetParamBit(i, 0, 8, 0);
            }
            if (bts(i, 7) != 0)
            {
                SetParamBit(i, 0, 9, 0);
            }
            if (bts(i, 8) != 0)
            {
                SetParamBit(i, 0, 10, 0);
            }
            if (bts(i, 9) != 0)
            {
                SetParamBit(i, 0, 11, 0);
            }
            if (bts(i, 10) != 0)
            {
                SetParamBit(i, 0, 12, 0);
            }
            if (bts(i, 11) != 0)
            {
                SetParamBit(i, 0, 13, 0);
            }
            if (bts(i, 12) != 0 || TestBit(i, 14, (byte*)i + 46) != 0)
            {
                SetParamBit(i, 0, 15, 0);
            }
            if (bts(i, 13) != 0 || TestBit(i, 14, (byte*)i + 43) != 0)
            {
                SetParamBit(i, 0, 16, 0);
            }
            // Bit 17 survives only when all of these hold: bts(i,14) is zero, bits 16 and 17 at
            // offset 46 are clear, and g_intExtKurzAdap_160 is zero. In addition, either bit 14 at
            // offset 40 is clear or g_intStartZeit_160 differs from g_intStopZeit_160. In every
            // other case the bit is cleared.
            bool keep = false;
            if (bts(i, 14) == 0)
            {
                byte* ptr = (byte*)i + 46;
                if (TestBit(i, 16, ptr) == 0 && TestBit(i, 17, ptr) == 0 && ((TestBit(i, 14, (byte*)i + 40) == 0 || g_intStartZeit_160 != g_intStopZeit_160) && g_intExtKurzAdap_160 == 0))
                {
                    keep = true;
                }
            }
            if (!keep)
            {
                SetParamBit(i, 0, 17, 0);
            }
        }

        /// <summary>
        /// Uses the same addressing as GetBit: byte nr &gt;&gt; 3, with the loop building mask 1
        /// &lt;&lt; (nr % 8). For example nr = 17 tests byte 2, mask 0x02, and returns 1 or 0.
        /// </summary>
        internal static unsafe int TestBit(CObject5576_160* i, byte nr, byte* xconf)
        {
            byte b = (byte)(nr % 8);
            byte b2 = (byte)(nr >> 3);
            byte b3 = 1;
            if (b > 0)
            {
                do
                {
                    b -= 1;
                    b3 = (byte)(b3 << 1);
                }
                while (b > 0);
            }
            return ((xconf[b2] & b3) == b3) ? 1 : 0;
        }

        /// <summary>
        /// Clears only the addressed bit by ANDing with the inverted mask. The byte index is
        /// computed after the mask, which does not change the result.
        /// </summary>
        internal static unsafe void ClearBit(CObject5576_160* i, byte nr, byte* xconf)
        {
            byte b = (byte)(nr % 8);
            byte b2 = 1;
            if (b > 0)
            {
                do
                {
                    b -= 1;
                    b2 = (byte)(b2 << 1);
                }
                while (b > 0);
            }
            byte b3 = (byte)(nr >> 3);
            byte b4 = (byte)~b2;
            int num = b3;
            xconf[num] = (byte)(b4 & xconf[num]);
        }

        /// <summary>
        /// Sets the addressed bit with OR, leaving the rest of the byte unchanged.
        /// </summary>
        internal static unsafe void SetBit(CObject5576_160* i, byte nr, byte* xconf)
        {
            byte b = (byte)(nr % 8);
            byte b2 = 1;
            if (b > 0)
            {
                do
                {
                    b -= 1;
                    b2 = (byte)(b2 << 1);
                }
                while (b > 0);
            }
            byte b3 = (byte)(nr >> 3);
            int num = b3;
            xconf[num] = (byte)(xconf[num] | b2);
        }

        /// <summary>
        /// Reads from the table at offset 4 (3 bytes per entry). SetParamBit and bqi use the table
        /// at offset 28 instead, so this method does not read back what SetParamBit writes.
        /// </summary>
        internal static unsafe int GetConfigBit(CObject5576_160* i, int nConf, int nBit)
        {
            return TestBit(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
        }

        /// <summary>
        /// Entry nConf of the table at offset 28 spans bytes 28 + 3*nConf to 30 + 3*nConf. A
        /// nonzero bSet sets bit nBit there, and zero clears it.
        /// </summary>
        internal static unsafe void SetParamBit(CObject5576_160* i, int nConf, int nBit, int bSet)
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

        /// <summary>
        /// Reads back the bits SetParamBit writes, at offset 28 + 3*nConf. WriteCircuitStates and
        /// WriteOutputFlags read entries 6 and 5 through it.
        /// </summary>
        internal static unsafe int bqi(CObject5576_160* i, int nConf, int nBit)
        {
            return TestBit(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
        }

        /// <summary>
        /// Block A starts at offset 88. Bits 1–33, used by ReadBlockA and WriteBlockA, span bytes
        /// 88–92, just before Block B at 93. The block layout matches Blocks 1–5 of
        /// Module1.StateWriters.cs moved 30 bytes higher.
        /// </summary>
        internal static unsafe void SetBlockABit(CObject5576_160* i, int nBit, int bSet)
        {
            if (bSet != 0)
            {
                SetBit(i, (byte)nBit, (byte*)i + 88);
            }
            else
            {
                ClearBit(i, (byte)nBit, (byte*)i + 88);
            }
        }

        internal static unsafe int GetBlockABit(CObject5576_160* i, int nBit)
        {
            return TestBit(i, (byte)nBit, (byte*)i + 88);
        }

        /// <summary>
        /// Block B at offset 93; bits 1–31 span bytes 93–96.
        /// </summary>
        internal static unsafe void SetBlockBBit(CObject5576_160* i, int nBit, int bSet)
        {
            if (bSet != 0)
            {
                SetBit(i, (byte)nBit, (byte*)i + 93);
            }
            else
            {
                ClearBit(i, (byte)nBit, (byte*)i + 93);
            }
        }

        internal static unsafe int GetBlockBBit(CObject5576_160* i, int nBit)
        {
            return TestBit(i, (byte)nBit, (byte*)i + 93);
        }

        /// <summary>
        /// Block C at offset 98; bits 1–12 span bytes 98–99.
        /// </summary>
        internal static unsafe void SetBlockCBit(CObject5576_160* i, int nBit, int bSet)
        {
            if (bSet != 0)
            {
                SetBit(i, (byte)nBit, (byte*)i + 98);
            }
            else
            {
                ClearBit(i, (byte)nBit, (byte*)i + 98);
            }
        }

        internal static unsafe int GetBlockCBit(CObject5576_160* i, int nBit)
        {
            return TestBit(i, (byte)nBit, (byte*)i + 98);
        }

        /// <summary>
        /// Block D is the byte at offset 100; only bits 1 and 2 are used.
        /// </summary>
        internal static unsafe void SetBlockDBit(CObject5576_160* i, int nBit, int bSet)
        {
            if (bSet != 0)
            {
                SetBit(i, (byte)nBit, (byte*)i + 100);
            }
            else
            {
                ClearBit(i, (byte)nBit, (byte*)i + 100);
            }
        }

        internal static unsafe int GetBlockDBit(CObject5576_160* i, int nBit)
        {
            return TestBit(i, (byte)nBit, (byte*)i + 100);
        }

        /// <summary>
        /// Block E at offset 101; bits 1–12 span bytes 101–102.
        /// </summary>
        internal static unsafe void SetBlockEBit(CObject5576_160* i, int nBit, int bSet)
        {
            if (bSet != 0)
            {
                SetBit(i, (byte)nBit, (byte*)i + 101);
            }
            else
            {
                ClearBit(i, (byte)nBit, (byte*)i + 101);
            }
        }

        internal static unsafe int GetBlockEBit(CObject5576_160* i, int nBit)
        {
            return TestBit(i, (byte)nBit, (byte*)i + 101);
        }

        /// <summary>
        /// Fills bits 1 to 33 of Block A in order from successive crt results: nonzero sets each
        /// bit and zero clears it. Bit 0 is left as it is, and WriteBlockA emits the same bits in
        /// the same order.
        /// </summary>
        internal static unsafe void ReadBlockA(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                SetBlockABit(i, num, crt(dataMngr));
                num++;
            }
            while (num <= 33);
        }

        /// <summary>
        /// Emits each bit as 1 or 0 through crz, followed by crr(dataMngr,1).
        /// </summary>
        internal static unsafe void WriteBlockA(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                crz(dataMngr, GetBlockABit(i, num));
                crr(dataMngr, 1);
                num++;
            }
            while (num <= 33);
        }

        /// <summary>
        /// Blocks B to E follow Block A's pattern with 31, 12, 2 and 12 bits.
        /// </summary>
        internal static unsafe void ReadBlockB(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                SetBlockBBit(i, num, crt(dataMngr));
                num++;
            }
            while (num <= 31);
        }

        internal static unsafe void WriteBlockB(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                crz(dataMngr, GetBlockBBit(i, num));
                crr(dataMngr, 1);
                num++;
            }
            while (num <= 31);
        }

        internal static unsafe void ReadBlockC(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                SetBlockCBit(i, num, crt(dataMngr));
                num++;
            }
            while (num <= 12);
        }

        internal static unsafe void WriteBlockC(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                crz(dataMngr, GetBlockCBit(i, num));
                crr(dataMngr, 1);
                num++;
            }
            while (num <= 12);
        }

        internal static unsafe void ReadBlockD(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                SetBlockDBit(i, num, crt(dataMngr));
                num++;
            }
            while (num <= 2);
        }

        internal static unsafe void WriteBlockD(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                crz(dataMngr, GetBlockDBit(i, num));
                crr(dataMngr, 1);
                num++;
            }
            while (num <= 2);
        }

        internal static unsafe void ReadBlockE(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                SetBlockEBit(i, num, crt(dataMngr));
                num++;
            }
            while (num <= 12);
        }

        internal static unsafe void WriteBlockE(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num = 1;
            do
            {
                crz(dataMngr, GetBlockEBit(i, num));
                crr(dataMngr, 1);
                num++;
            }
            while (num <= 12);
        }

        /// <summary>
        /// Writes the same three entries as WriteModeStates, using bqi for bits 3 and 2 of entry 6
        /// and the short at offset 54. For example, with bit 2 set, a value of 3 gives 1,1,1 and a
        /// value of 2 gives 1,1,0.
        /// </summary>
        internal static unsafe void WriteCircuitStates(CObject5576_160* i, CDataManager* dataMngr)
        {
            int num;
            if (bqi(i, 6, 3) != 0 || bqi(i, 6, 2) != 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            crz(dataMngr, num);
            crr(dataMngr, 1);
            int num2 = 0;
            if (bqi(i, 6, 2) != 0)
            {
                short num3 = *(short*)((byte*)i + 54);
                if (num3 == 2 || num3 == 3)
                {
                    num2 = 1;
                }
            }
            crz(dataMngr, num2);
            crr(dataMngr, 1);
            int num4;
            if (bqi(i, 6, 2) != 0 && *(short*)((byte*)i + 54) == 3)
            {
                num4 = 1;
            }
            else
            {
                num4 = 0;
            }
            crz(dataMngr, num4);
            crr(dataMngr, 1);
        }

        /// <summary>
        /// Emits 25 entries, each a bts result for a fixed index or a constant 0, followed by crr;
        /// indices 6, 7, 10, 11 and 16 appear twice. Unlike WriteFunctionStates, index 3 has an
        /// entry of its own, and index 14 is combined only with bti.
        /// </summary>
        internal static unsafe void WriteFunctionAvailability(CObject5576_160* i, CDataManager* dataMngr)
        {
            crz(dataMngr, bts(i, 0));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 1));
            crr(dataMngr, 1);
            crz(dataMngr, 0);
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 6));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 7));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 8));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 9));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 10));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 11));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 16));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 4));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 5));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 15));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 12));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 13));
            crr(dataMngr, 1);
            crz(dataMngr, 0);
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 2));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 3));
            crr(dataMngr, 1);
            int num;
            // 1 only when bts(i,14) is nonzero and bti holds for the plant type at offset 52.
            if (bts(i, 14) != 0 && bti(i, *(short*)((byte*)i + 52)))
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            crz(dataMngr, num);
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 6));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 7));
            crr(dataMngr, 1);
            crz(dataMngr, 0);
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 10));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 11));
            crr(dataMngr, 1);
            crz(dataMngr, bts(i, 16));
            crr(dataMngr, 1);
        }

        /// <summary>
        /// Calls bta with the plant type first. Then, for each of the ints at offsets 104, 108, 112
        /// and 116, it runs two rounds of a pair of entries. When the int is nonzero, a round
        /// writes the inverted flag and then the flag itself. When the int is zero, crz is skipped
        /// but both crr calls still run. For example, a nonzero field at 104 with the flag clear
        /// emits 1, 0, 1, 0.
        /// </summary>
        internal static unsafe void WriteOutputFlags(CObject5576_160* i, CDataManager* dataMngr)
        {
            bta(i, *(short*)((byte*)i + 52));
            int num = bqi(i, 6, 5);
            uint num2 = 2u;
            uint num3;
            uint num4;
            uint num5;
            do
            {
                if (*(int*)((byte*)i + 104) != 0)
                {
                    int num6;
                    if (num == 0)
                    {
                        num6 = 1;
                    }
                    else
                    {
                        num6 = 0;
                    }
                    crz(dataMngr, num6);
                }
                crr(dataMngr, 1);
                if (*(int*)((byte*)i + 104) != 0)
                {
                    crz(dataMngr, num);
                }
                crr(dataMngr, 1);
                num2 -= 1u;
            }
            while (num2 > 0u);
            // The int at offset 108 uses the same bqi(i,6,5) flag as offset 104.
            num5 = 2u;
            do
            {
                if (*(int*)((byte*)i + 108) != 0)
                {
                    int num7;
                    if (num == 0)
                    {
                        num7 = 1;
                    }
                    else
                    {
                        num7 = 0;
                    }
                    crz(dataMngr, num7);
                }
                crr(dataMngr, 1);
                if (*(int*)((byte*)i + 108) != 0)
                {
                    crz(dataMngr, num);
                }
                crr(dataMngr, 1);
                num5 -= 1u;
            }
            while (num5 > 0u);
            // From here the flag comes from bqi(i,5,5), used for the ints at offsets 112 and 116.
            int num8 = bqi(i, 5, 5);
            num4 = 2u;
            do
            {
                if (*(int*)((byte*)i + 112) != 0)
                {
                    int num9;
                    if (num8 == 0)
                    {
                        num9 = 1;
                    }
                    else
                    {
                        num9 = 0;
                    }
                    crz(dataMngr, num9);
                }
                crr(dataMngr, 1);
                if (*(int*)((byte*)i + 112) != 0)
                {
                    crz(dataMngr, num8);
                }
                crr(dataMngr, 1);
                num4 -= 1u;
            }
            while (num4 > 0u);
            num3 = 2u;
            do
            {
                if (*(int*)((byte*)i + 116) != 0)
                {
                    int num10;
                    if (num8 == 0)
                    {
                        num10 = 1;
                    }
                    else
                    {
                        num10 = 0;
                    }
                    crz(dataMngr, num10);
                }
                crr(dataMngr, 1);
                if (*(int*)((byte*)i + 116) != 0)
                {
                    crz(dataMngr, num8);
                }
                crr(dataMngr, 1);
                num3 -= 1u;
            }
            while (num3 > 0u);
        }

        /// <summary>
        /// Same sequence as WriteTariffSettings150, but calls bta instead of bnh and writes
        /// g_intTarifUmSchaltung_160 as the final 0/1 entry.
        /// </summary>
        internal static unsafe void WriteTariffSettings160(CObject5576_160* i, CDataManager* dataMngr)
        {
            bta(i, *(short*)((byte*)i + 52));
            crz(dataMngr, *(int*)((byte*)i + 104));
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 112));
            crr(dataMngr, 1);
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 120));
            crr(dataMngr, 1);
            crr(dataMngr, 5);
            crz(dataMngr, *(int*)((byte*)i + 104));
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 112));
            crr(dataMngr, 1);
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 120));
            crr(dataMngr, 1);
            crr(dataMngr, 5);
            crz(dataMngr, *(int*)((byte*)i + 136));
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 112));
            crr(dataMngr, 1);
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 120));
            crr(dataMngr, 1);
            crz(dataMngr, *(int*)((byte*)i + 124));
            crr(dataMngr, 1);
            int num;
            if (g_intTarifUmSchaltung_160 == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            int num2 = num;
            crz(dataMngr, num2);
            crr(dataMngr, 1);
        }
    }
