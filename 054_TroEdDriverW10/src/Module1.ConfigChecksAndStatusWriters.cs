/*
 * Encodes device configuration and status into a CDataManager stream and decides which features
 * apply to an installation code. The checkAnlage, mitZP and mitAus predicates split the code into
 * a tens group (anlage / 10) and a units digit (anlage minus ten times the group), then test both
 * against fixed sets. bii combines those predicates with single-bit tests on byte arrays of the
 * object. CheckEx60870, SetEx60870 and ClearEx60870 share one bit-addressing scheme, which the
 * _150 getters and setters apply at fixed byte offsets inside CObject5576_150. The write methods
 * emit values through ExMEdata_write, most followed by ExMEmata_write, so call order fixes the
 * sequence the data manager receives; each readBits method consumes values in the order its
 * writeBits counterpart emits them.
 */
using System;
using System.Runtime.InteropServices;

    partial class Module1
    {
        /// <summary>
        /// Emits two value pairs for each of kanal1 to kanal4. Channels 1 and 2 derive theirs from
        /// exeFunc2_140(i, 6, 5) and channels 3 and 4 from exeFunc2_140(i, 5, 5). Each pair is the
        /// logical inverse followed by the raw result, and each pair is emitted twice.
        /// ExMEmata_write runs for every slot, 16 times in all, but a data write happens only for a
        /// channel whose kanal field is nonzero. With kanal1 set and a result of 1, channel 1
        /// yields data 0, 1, 0, 1.
        /// </summary>
        internal static unsafe void hdrFunc_140_1(CObject5576_140* i, CDataManager* dataMngr)
        {
            // checkKarte is called with the installation code before anything is written.
            checkKarte(i, (int)i->Anlage);
            // Evaluated once and reused by the channel 1 and channel 2 loops, so both channels
            // report the same state.
            int num1 = exeFunc2_140(i, 6, 5);
            uint index1 = Convert.ToUInt32(2);
            // The do-while starts at 2 and decrements after each pass, so the body runs exactly
            // twice.
            do
            {
                // When kanal1 is zero no data is written, but both ExMEmata_write calls below
                // still run, so the number of slots stays the same whatever the channel flags are.
                if (i->kanal1 != 0)
                {
                    int value = (num1 == 0 ? 1 : 0);
                    ExMEdata_write(dataMngr, value);
                }
                ExMEmata_write(dataMngr, 1);
                if (i->kanal1 != 0)
                    ExMEdata_write(dataMngr, num1);
                ExMEmata_write(dataMngr, 1);
                index1 = Convert.ToUInt32(index1 - 1);
            }
            while (index1 > 0);
            uint index2 = (uint)2;
            do
            {
                if (i->kanal2 != 0)
                {
                    int value = (num1 == 0 ? 1 : 0);
                    ExMEdata_write(dataMngr, value);
                }
                ExMEmata_write(dataMngr, 1);
                if (i->kanal2 != 0)
                    ExMEdata_write(dataMngr, num1);
                ExMEmata_write(dataMngr, 1);
                index2 = Convert.ToUInt32(index2 - 1);
            }
            while (index2 > 0);
            // Second query, shared by channels 3 and 4 in the same way num1 serves channels 1 and
            // 2.
            int num2 = exeFunc2_140(i, 5, 5);
            uint index3 = (uint)2;
            do
            {
                if (i->kanal3 != 0)
                {
                    int value = (num2 == 0 ? 1 : 0);
                    ExMEdata_write(dataMngr, value);
                }
                ExMEmata_write(dataMngr, 1);
                if (i->kanal3 != 0)
                    ExMEdata_write(dataMngr, num2);
                ExMEmata_write(dataMngr, 1);
                index3 = Convert.ToUInt32(index3 - 1);
            }
            while (index3 > 0);
            uint index4 = (uint)2;
            do
            {
                if (i->kanal4 != 0)
                {
                    int value = (num2 == 0 ? 1 : 0);
                    ExMEdata_write(dataMngr, value);
                }
                ExMEmata_write(dataMngr, 1);
                if (i->kanal4 != 0)
                    ExMEdata_write(dataMngr, num2);
                ExMEmata_write(dataMngr, 1);
                index4 = Convert.ToUInt32(index4 - 1);
            }
            while (index4 > 0);
        }
        /// <summary>
        /// Writes a fixed sequence of channel fields and a tariff flag. It writes two identical
        /// blocks of kanal1, kanal3 and kanal5, then a block of kanal9, kanal3, kanal5 and kanal6.
        /// Some ExMEmata_write calls, including the ones with 5, have no data write before them.
        /// The data manager receives every one of these calls in order, so reordering or dropping
        /// any of them changes what follows.
        /// </summary>
        internal static unsafe void hdrFunc_140_2(CObject5576_140* i, CDataManager* dataMngr)
        {
            checkKarte(i, (int)i->Anlage);
            ExMEdata_write(dataMngr, i->kanal1);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, i->kanal3);
            ExMEmata_write(dataMngr, 1);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, i->kanal5);
            ExMEmata_write(dataMngr, 1);
            ExMEmata_write(dataMngr, 5);

            ExMEdata_write(dataMngr, i->kanal1);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, i->kanal3);
            ExMEmata_write(dataMngr, 1);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, i->kanal5);
            ExMEmata_write(dataMngr, 1);
            ExMEmata_write(dataMngr, 5);

            // The third block starts with kanal9 where the first two have kanal1, and it ends with
            // kanal6 and ExMEmata_write(dataMngr, 1) where they have ExMEmata_write(dataMngr, 5).
            ExMEdata_write(dataMngr, i->kanal9);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, i->kanal3);
            ExMEmata_write(dataMngr, 1);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, i->kanal5);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, i->kanal6);
            ExMEmata_write(dataMngr, 1);

            // g_intTarifUmSchaltung_140 is normalized to 0 or 1, so any nonzero value is written
            // as 1.
            int value = ((g_intTarifUmSchaltung_140 == 0) ? 0 : 1);
            ExMEdata_write(dataMngr, value);
            ExMEmata_write(dataMngr, 1);
        }

        /// <summary>
        /// True when the tens group anlage / 10 lies from 1 to 11.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage1(CObject5576_140* i, int anlage)
        {
            // Subtracting 1 and casting to uint checks both bounds in one compare. Group 0 gives
            // -1, which wraps to 4294967295 and fails; group 11 gives 10 and passes; group 12
            // gives 11 and fails. Examples: 45 gives group 4 and true, 125 gives group 12 and
            // false, 7 gives group 0 and false.
            if ((uint)(anlage / 10 - 1) <= 10u)
            {
                int value = 1;
                return (byte)value != 0;
            }
            else
            {
                {
                    int value = 0;
                    return (byte)value != 0;
                }
            }
        }
        /// <summary>
        /// True for tens groups 3, 4 and 10, for example 35, 41 or 102; mitZP tests the same set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage2(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            switch (checked(num1))
            {
                case 3:
                case 4:
                case 10:
                    {
                        int value = 1;
                        return (byte)value != 0;
                    }
                default:
                    {
                        int value = 0;
                        return (byte)value != 0;
                    }
            }
        }
        /// <summary>
        /// A units digit of 0 passes only for groups 2 and 11, which means anlage 20 or 110. Any
        /// other units digit passes whatever the group. Examples: 30 gives false, 31 gives true, 20
        /// gives true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage3(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            // The units digit is anlage minus ten times the group; for 113 the group is 11 and the
            // units digit is 3.
            int num2 = checked(anlage - checked(num1 * 10));
            if (num2 == 0)
            {
                int num3 = num1;
                switch (checked(num3))
                {
                    case 11:
                    case 2:
                        break;
                    default:
                        {
                            int value = 0;
                            return (byte)value != 0;
                        }
                }
                {
                    int value = 1;
                    return (byte)value != 0;
                }
            }
            else
            {
                {
                    int value = 1;
                    return (byte)value != 0;
                }
            }
        }
        /// <summary>
        /// True only when the units digit is even and nonzero, except that group 11 with units
        /// digit 4 (anlage 114) is rejected. Examples: 42 gives true, 43 false, 40 false, 112 true,
        /// 114 false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage4(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            int num2 = checked(anlage - checked(num1 * 10));
            if (num2 != 0)
            {
                // Odd units digits skip this block and reach the false result below.
                if (num2 % 2 == 0)
                {
                    // Any group other than 11 with an even nonzero units digit passes here.
                    if (num1 != 11)
                    {
                        int value = 1;
                        return (byte)value != 0;
                    }
                    if (num2 != 4)
                    {
                        int value = 1;
                        return (byte)value != 0;
                    }
                    {
                        int value = 0;
                        return (byte)value != 0;
                    }
                }
                {
                    int value = 0;
                    return (byte)value != 0;
                }
            }
            {
                int value = 0;
                return (byte)value != 0;
            }
        }
        /// <summary>
        /// True for tens groups 7, 8 and 11, for example 75, 80 or 113.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage5(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            switch (checked(num1))
            {
                case 7:
                case 8:
                case 11:
                    {
                        int value = 1;
                        return (byte)value != 0;
                    }
                default:
                    {
                        int value = 0;
                        return (byte)value != 0;
                    }
            }
        }
        /// <summary>
        /// True only for the single code 20.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage6(CObject5576_140* i, int anlage)
        {
            {
                int value = ((anlage == 20) ? 1 : 0);
                return (byte)value != 0;
            }
        }
        /// <summary>
        /// The result comes entirely from mitZP called with the code number alone; the object
        /// pointer is not passed on.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage7(CObject5576_140* i, int anlage)
        {
            return mitZP(anlage);
        }
        /// <summary>
        /// True when the units digit is 3 or 4 in any group (13, 24, 113), or when it is 7 or 8 in
        /// group 1 (17, 18). For 27 the first switch misses and the group is not 1, so the result
        /// is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage8(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            int num2 = checked(anlage - checked(num1 * 10));
            int num3 = num2;
            checked
            {
                // This switch has no default, so any other units digit falls through to the group
                // 1 test.
                switch (num3)
                {
                    case 3:
                    case 4:
                        {
                            int value = 1;
                            return (byte)value != 0;
                        }
                }
                if (num1 == 1)
                {
                    int num4 = num2;
                    switch (checked(num4))
                    {
                        case 7:
                        case 8:
                            {
                                int value = 1;
                                return (byte)value != 0;
                            }
                    }
                }
                {
                    int value = 0;
                    return (byte)value != 0;
                }
            }
        }
        /// <summary>
        /// True for any code in groups 3 or 7, and for group 1 codes with units digit 5 to 9 (15 to
        /// 19). Examples: 14 gives false, 15 true, 72 true, 20 false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage9(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            switch (checked(num1))
            {
                case 3:
                case 7:
                    {
                        int value = 1;
                        return (byte)value != 0;
                    }
                default:
                    {
                        // The units digit is computed only on this path, since groups 3 and 7 have
                        // already returned.
                        int num2 = anlage - checked(num1 * 10);
                        if (num1 == 1 && num2 >= 5)
                        {
                            int value = 1;
                            return (byte)value != 0;
                        }
                        else
                        {
                            int value = 0;
                            return (byte)value != 0;
                        }
                    }
            }
        }
        /// <summary>
        /// True for groups 3 and 4 only. Unlike checkAnlage2 and mitZP, group 10 is not included.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage10(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            int num2 = num1;
            checked
            {
                switch (num2)
                {
                    case 3:
                    case 4:
                        {
                            int value = 1;
                            return (byte)value != 0;
                        }
                    default:
                        {
                            int value = 0;
                            return (byte)value != 0;
                        }
                }
            }
        }
        /// <summary>
        /// Starts from false and lets each listed group switch it to true. Group 1 needs units 5 to
        /// 9, group 3 needs units 1 to 9 (so 30 is excluded), group 4 needs units 1 to 4, and
        /// groups 2, 7 and 8 pass for any units digit. Any other group, including 0, 5, 6, 9, 10
        /// and 11, keeps false. Examples: 15 true, 30 false, 44 true, 45 false, 110 false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage11(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            int value = 0;
            checked
            {
                int num2 = anlage - checked(num1 * 10);
                switch (num1)
                {
                    case 1:
                        if (num2 >= 5)
                            value = 1;
                        break;
                    case 2:
                        value = 1;
                        break;
                    case 3:
                        if (num2 >= 1)
                            value = 1;
                        break;
                    case 4:
                        if (num2 >= 1 && num2 < 5)
                            value = 1;
                        break;
                    case 7:
                        value = 1;
                        break;
                    case 8:
                        value = 1;
                        break;
                }
            }
            return (byte)value != 0;
        }
        /// <summary>
        /// A narrower form of checkAnlage11. Groups 2 and 8 pass for any units digit and group 4
        /// for units 1 to 4. Examples: 23 true, 43 true, 46 false, 75 false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage12(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            int value = 0;
            checked
            {
                int num2 = anlage - checked(num1 * 10);
                switch (num1)
                {
                    case 2:
                        value = 1;
                        break;
                    case 4:
                        if (num2 >= 1 && num2 < 5)
                            value = 1;
                        break;
                    case 8:
                        value = 1;
                        break;
                }
            }
            return (byte)value != 0;
        }
        /// <summary>
        /// True only for anlage 110 and 113, which are group 11 with units 0 or 3.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage13(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            checked
            {
                int num2 = anlage - checked(num1 * 10);
                if (num1 == 11 && (num2 == 0 || num2 == 3))
                {
                    int value = 1;
                    return (byte)value != 0;
                }
                else
                {
                    int value = 0;
                    return (byte)value != 0;
                }
            }
        }
        /// <summary>
        /// Accepts only the codes 16, 18, 72, 82, 111, 112 and 114; any other group or units digit
        /// leaves value at 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage14(CObject5576_140* i, int anlage)
        {
            int num1 = anlage / 10;
            int num2 = checked(anlage - checked(num1 * 10));
            int value = 0;
            checked
            {
                switch (num1)
                {
                    case 1:
                        if (num2 == 6 || num2 == 8)
                            value = 1;
                        break;
                    case 7:
                    case 8:
                        if (num2 == 2)
                            value = 1;
                        break;
                    case 11:
                        if (num2 == 1 || num2 == 2 || num2 == 4)
                            value = 1;
                        break;
                }
            }
            return (byte)value != 0;
        }
        /// <summary>
        /// True only for the single code 45.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage15(CObject5576_140* i, int anlage)
        {
            {
                int value = ((anlage == 45) ? 1 : 0);
                return (byte)value != 0;
            }
        }
        /// <summary>
        /// Requires checkAnlage11, then excludes codes where checkAnlage9 holds and checkAnlage2
        /// does not. Traced: 20 passes because checkAnlage9 is false; 31 passes because group 3
        /// satisfies both checkAnlage9 and checkAnlage2; 15 and 75 fail because checkAnlage9 is
        /// true and checkAnlage2 false. The result is checkAnlage11 without group 7 and without 15
        /// to 19.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool checkAnlage16(CObject5576_140* i, int anlage)
        {
            if (checkAnlage11(i, anlage) && (checkAnlage9(i, anlage) == false || (checkAnlage2(i, anlage) != false)))
            {
                int value = 1;
                return (byte)value != 0;
            }
            else
            {
                int value = 0;
                return (byte)value != 0;
            }
        }
        /// <summary>
        /// Maps a feature index to 1 or 0. Most cases combine an installation-code predicate with
        /// one bit of anzschw, knbetrfst, konfModhv or snUe, tested through CheckEx60870. Indexes 0
        /// to 11 and 14 are handled, and any other nIndex returns 0. The &amp;&amp; operators
        /// short-circuit, so the bit is not read when the code predicate already fails.
        /// </summary>
        internal static unsafe byte bii(CObject5576_140* i, byte nIndex)
        {
            {
                if ((uint)nIndex == 0u)
                {
                    // Indexes 4, 0 and 10 test bits 1, 2 and 3 of anzschw under checkAnlage1.
                    // Indexes 5, 1 and 11 test the same bits of knbetrfst under checkAnlage2.
                    if (checkAnlage1(i, (short)i->Anlage) && CheckEx60870(i, 2, ref i->anzschw) != 0)
                        return 1;
                }
                else if ((uint)nIndex == 1u)
                {
                    if (checkAnlage2(i, (short)i->Anlage) && CheckEx60870(i, 2, ref i->knbetrfst) != 0)
                        return 1;
                }
                else if ((uint)nIndex == 5u)
                {
                    if (checkAnlage2(i, (short)i->Anlage) && CheckEx60870(i, 1, ref i->knbetrfst) != 0)
                        return 1;
                }
                else if ((uint)nIndex == 2u)
                {
                    // Indexes 2, 3 and 9 test bits 1, 2 and 5 of konfModhv under checkAnlage3.
                    if (checkAnlage3(i, (short)i->Anlage) && CheckEx60870(i, 1, ref i->konfModhv) != 0)
                        return 1;
                }
                else if ((uint)nIndex == 3u)
                {
                    if (checkAnlage3(i, (short)i->Anlage) && CheckEx60870(i, 2, ref i->konfModhv) != 0)
                        return 1;
                }
                else if ((uint)nIndex == 14u)
                {
                    // Uses || unlike the other cases. checkAnlage8 alone is enough, and bit 11 of
                    // snUe (byte 1, mask 8) is consulted only when checkAnlage8 fails.
                    if (checkAnlage8(i, (short)i->Anlage) || CheckEx60870(i, 11, ref i->snUe) != 0)
                        return 1;
                }
                else if ((uint)nIndex == 10u)
                {
                    if (checkAnlage1(i, (short)i->Anlage) && CheckEx60870(i, 3, ref i->anzschw) != 0)
                        return 1;
                }
                else if ((uint)nIndex == 11u)
                {
                    short anlage = i->Anlage;
                    // Either bit 3 of knbetrfst under checkAnlage2 or bit 3 of konfModhv under
                    // checkAnlage5 is enough.
                    if ((checkAnlage2(i, anlage) && CheckEx60870(i, 3, ref i->knbetrfst) != 0) ||
                        (checkAnlage5(i, anlage) && CheckEx60870(i, 3, ref i->konfModhv) != 0))
                        return 1;
                }
                else if ((uint)nIndex == 6u)
                {
                    // Indexes 6, 7 and 8 depend only on the installation code, not on any
                    // configuration bit.
                    if (checkAnlage1(i, (short)i->Anlage))
                        return 1;
                }
                else if ((uint)nIndex == 7u)
                {
                    short anlage = i->Anlage;
                    // Example: anlage 113 is in group 11, so checkAnlage5 holds, but checkAnlage13
                    // also holds and checkAnlage2 fails, giving 0. Anlage 112 gives 1.
                    if (checkAnlage2(i, anlage) || (checkAnlage5(i, anlage) && !checkAnlage13(i, anlage)))
                        return 1;
                }
                else if ((uint)nIndex == 8u)
                {
                    if (checkAnlage8(i, (short)i->Anlage))
                        return 1;
                }
                else if ((uint)nIndex == 4u)
                {
                    if (checkAnlage1(i, (short)i->Anlage) && CheckEx60870(i, 1, ref i->anzschw) != 0)
                        return 1;
                }
                else if ((uint)nIndex == 9u)
                {
                    if (checkAnlage3(i, (short)i->Anlage) && CheckEx60870(i, 5, ref i->konfModhv) != 0)
                        return 1;
                }
            }
            // Reached for unhandled indexes and for handled ones whose conditions fail.
            return 0;
        }
        /// <summary>
        /// Same group set as checkAnlage2: groups 3, 4 and 10.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool mitZP(CObject5576_140* i, int anlage)
        {
            int AnlageNr = anlage / 10;
            switch (AnlageNr)
            {
                case 3:
                case 4:
                case 10:
                    {
                        int value = 1;
                        return (byte)value != 0;
                    }
                default:
                    {
                        int value = 0;
                        return (byte)value != 0;
                    }
            }
        }
        /// <summary>
        /// True for groups 7, 8, 9, 11, 12, 13 and 21, for example 85, 120 or 215.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool mitAus(CObject5576_140* i, int anlage)
        {
            int AnlageNr = anlage / 10;
            switch (AnlageNr)
            {
                case 7:
                case 8:
                case 9:
                case 11:
                case 12:
                case 13:
                case 21:
                    {
                        int value = 1;
                        return (byte)value != 0;
                    }
                default:
                    {
                        int value = 0;
                        return (byte)value != 0;
                    }
            }
        }
        /// <summary>
        /// True when one of three enabling terms holds and exeFunc2_140(i, 3, 0) returns zero.
        /// Because &amp;&amp; binds tighter than ||, checkAnlage11 qualifies only the
        /// exeFunc2_140(i, 6, 3) term. A nonzero (4, 3) or (4, 20) result therefore qualifies on
        /// its own, whatever the code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool GetKonfigDat(CObject5576_140* i, int anlage)
        {
            if (exeFunc2_140(i, 4, 3) != 0 || 
                exeFunc2_140(i, 4, 20) != 0 ||
                exeFunc2_140(i, 6, 3) != 0 && checkAnlage11(i, anlage))
            {
                // A nonzero exeFunc2_140(i, 3, 0) result blocks true here and in every other
                // GetKonfig method.
                if (exeFunc2_140(i, 3, 0) == 0)
                {
                    int value = 1;
                    return (byte)value != 0;
                }
            }
            {
                int value = 0;
                return (byte)value != 0;
            }
        }
        /// <summary>
        /// Needs nonzero results for (6, 3) and (6, 2) and zero results for (6, 11) and (3, 0).
        /// GetKonfigZugBasis runs the same test without (6, 2).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool GetKonfigZug(CObject5576_140* i, int anlage)
        {
            if (exeFunc2_140(i, 6, 3) != 0 && exeFunc2_140(i, 6, 2) != 0 && exeFunc2_140(i, 6, 11) == 0 && exeFunc2_140(i, 3, 0) == 0)
            {
                int value = 1;
                return (byte)value != 0;
            }
            {
                int value = 0;
                return (byte)value != 0;
            }
        }
        /// <summary>
        /// Needs a nonzero (5, 3) result and at least one nonzero result of (6, 2) and (5, 2). It
        /// also needs zero results for (5, 11) and (3, 0). GetKonfigSPBasis drops the middle
        /// condition.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool GetKonfigSP(CObject5576_140* i, int anlage)
        {

            if (exeFunc2_140(i, 5, 3) != 0)
            {
                if (exeFunc2_140(i, 6, 2) != 0 || exeFunc2_140(i, 5, 2) != 0)
                {
                    if (exeFunc2_140(i, 5, 11) == 0 && exeFunc2_140(i, 3, 0) == 0)
                    {
                        int value = 1;
                        return (byte)value != 0;
                    }
                }
            }
            {
                int value = 0;
                return (byte)value != 0;
            }
        }
        /// <summary>
        /// A weaker form of GetKonfigZug: any state that passes GetKonfigZug also passes here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool GetKonfigZugBasis(CObject5576_140* i, int anlage)
        {
            if (exeFunc2_140(i, 6, 3) != 0 && exeFunc2_140(i, 6, 11) == 0 && exeFunc2_140(i, 3, 0) == 0)
            {
                int value = 1;
                return (byte)value != 0;
            }
            {
                int value = 0;
                return (byte)value != 0;
            }
        }
        /// <summary>
        /// A weaker form of GetKonfigSP: any state that passes GetKonfigSP also passes here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool GetKonfigSPBasis(CObject5576_140* i, int anlage)
        {
            if (exeFunc2_140(i, 5, 3) != 0 && exeFunc2_140(i, 5, 11) == 0 && exeFunc2_140(i, 3, 0) == 0)
            {
                int value = 1;
                return (byte)value != 0;
            }
            {
                int value = 0;
                return (byte)value != 0;
            }
        }

        /// <summary>
        /// For each status bit that CheckEx60870 reports set, clears a bit of configuration group 0
        /// through exeFunc2_150 with bSet 0. It only clears and never sets. Status bits 0 to 5 map
        /// to bits 1 to 6, and status bits 6 to 11 map to bits 8 to 13. Bits 0, 7 and 14 of the
        /// group are not touched.
        /// </summary>
        internal static unsafe void exeFunc1_150(CObject5576_150* i)
        {
            if (CheckEx60870(i, 0) != 0)
            {
                exeFunc2_150(i, 0, 1, 0);
            }
            if (CheckEx60870(i, 1) != 0)
            {
                exeFunc2_150(i, 0, 2, 0);
            }
            if (CheckEx60870(i, 2) != 0)
            {
                exeFunc2_150(i, 0, 3, 0);
            }
            if (CheckEx60870(i, 3) != 0)
            {
                exeFunc2_150(i, 0, 4, 0);
            }
            if (CheckEx60870(i, 4) != 0)
            {
                exeFunc2_150(i, 0, 5, 0);
            }
            if (CheckEx60870(i, 5) != 0)
            {
                exeFunc2_150(i, 0, 6, 0);
            }
            if (CheckEx60870(i, 6) != 0)
            {
                exeFunc2_150(i, 0, 8, 0);
            }
            if (CheckEx60870(i, 7) != 0)
            {
                exeFunc2_150(i, 0, 9, 0);
            }
            if (CheckEx60870(i, 8) != 0)
            {
                exeFunc2_150(i, 0, 10, 0);
            }
            if (CheckEx60870(i, 9) != 0)
            {
                exeFunc2_150(i, 0, 11, 0);
            }
            if (CheckEx60870(i, 10) != 0)
            {
                exeFunc2_150(i, 0, 12, 0);
            }
            if (CheckEx60870(i, 11) != 0)
            {
                exeFunc2_150(i, 0, 13, 0);
            }
            // Bit 15 is cleared by status bit 12 or by bit 14 of snC1. Bit 16 is cleared in the
            // same way by status bit 13 or by bit 14 of snPs2.
            if (CheckEx60870(i, 12) != 0 || CheckEx60870(i, 14, ref i->snC1) != 0)
            {
                exeFunc2_150(i, 0, 15, 0);
            }
            if (CheckEx60870(i, 13) != 0 || CheckEx60870(i, 14, ref i->snPs2) != 0)
            {
                exeFunc2_150(i, 0, 16, 0);
            }
            // Read through De Morgan, bit 17 is cleared when any of these holds: status bit 14 is
            // set; bit 16 or 17 of snC1 is set; bit 14 of snA1 is set while g_intStartZeit_150
            // equals g_intStopZeit_150; or g_intExtKurzAdap_150 is nonzero. Only if none holds
            // does bit 17 keep its value.
            if (!(CheckEx60870(i, 14) == 0 &&
                  CheckEx60870(i, 16, ref i->snC1) == 0 && CheckEx60870(i, 17, ref i->snC1) == 0 &&
                  (CheckEx60870(i, 14, ref i->snA1) == 0 || g_intStartZeit_150 != g_intStopZeit_150) &&
                  g_intExtKurzAdap_150 == 0))
            {
                exeFunc2_150(i, 0, 17, 0);
            }
        }
        /// <summary>
        /// Treats xconf as the first byte of a bit array. Bit nr lives in byte nr &gt;&gt; 3 under
        /// mask 1 &lt;&lt; (nr % 8), and the result is 1 when that bit is set, otherwise 0.
        /// Examples: nr 14 gives byte 1 and mask 64; nr 5 gives byte 0 and mask 32. Bytes after
        /// xconf are read through the pinned pointer, so the field passed needs at least nr / 8 + 1
        /// bytes.
        /// </summary>
        internal static unsafe int CheckEx60870(void* i, byte nr, ref byte xconf)
        {
            byte v = Convert.ToByte((int)(nr % 8));
            byte x = Convert.ToByte(nr >> 3);
            // The loop shifts the mask left once per remaining position, building 1 << v. When v
            // is 0 the loop is skipped and the mask stays 1. Because v is below 8, the mask always
            // fits in a byte.
            byte flag = 1;
            if ((v > 0))
            {
                do
                {
                    v = Convert.ToByte((int)(v - 1));
                    flag = Convert.ToByte((int)(flag << 1));
                }
                while ((v > 0));
            }
            // fixed pins the referenced byte so the indexed access through conf stays valid while
            // it runs.
            fixed (byte* conf = &xconf)
            {
                return ((byte)(conf[x] & flag) == flag) ? 1 : 0;
            }
        }
        /// <summary>
        /// Uses the same addressing as CheckEx60870 and clears only the chosen bit; the other seven
        /// bits of that byte keep their values. Example: nr 10 with byte 1 holding 0x07 leaves
        /// 0x03.
        /// </summary>
        internal static unsafe void ClearEx60870(CObject5576_150* i, byte nr, ref byte xconf)
        {
            byte v = Convert.ToByte((int)(nr % 8));
            byte x = Convert.ToByte(nr >> 3);
            byte flag = 1;
            if ((v > 0))
            {
                do
                {
                    v = Convert.ToByte((int)(v - 1));
                    flag = Convert.ToByte((int)(flag << 1));
                }
                while ((v > 0));
            }
            fixed (byte* conf = &xconf)
            {
                // ~flag is computed as an int, so the result of & is cast back to byte.
                conf[x] = (byte)(~flag & conf[x]);
            }
        }
        /// <summary>
        /// Uses the same addressing again and ORs the mask in, so setting a bit that is already set
        /// leaves the byte unchanged. Example: nr 3 on byte 0 holding 0x01 gives 0x09.
        /// </summary>
        internal static unsafe void SetEx60870(CObject5576_150* i, byte nr, ref byte xconf)
        {
            byte v = Convert.ToByte((int)(nr % 8));
            byte x = Convert.ToByte(nr >> 3);
            byte flag = 1;
            if ((v > 0))
            {
                do
                {
                    v = Convert.ToByte((int)(v - 1));
                    flag = Convert.ToByte((int)(flag << 1));
                }
                while ((v > 0));
            }
            fixed (byte* conf = &xconf)
            {
                conf[x] = (byte)(conf[x] | flag);
            }
        }
        /// <summary>
        /// Reads bit nBit of the 3-byte group nConf in the block that starts at offset 4; for nConf
        /// 2 the group starts at byte 10. exeFunc2_150 and bkq use the block at offset 28 instead,
        /// so a bit set through exeFunc2_150 is not seen here for the same nConf.
        /// </summary>
        internal static unsafe int getKonf_150(CObject5576_150* i, int nConf, int nBit)
        {
            CObject5576_150* p = i;
            {
                // Groups are 3 bytes, so nBit 0 to 23 stays within the group; larger values reach
                // the next group's bytes.
                byte* conf = (byte*)p + 4 + nConf * 3;
                return CheckEx60870(i, (byte)nBit, ref *conf);
            }
        }
        /// <summary>
        /// Sets bit nBit of group nConf when bSet is nonzero and clears it when bSet is zero, in
        /// the block at offset 28. Example: group 6 starts at byte 46, so nBit 5 is mask 32 of byte
        /// 46.
        /// </summary>
        internal static unsafe void exeFunc2_150(CObject5576_150* i, int nConf, int nBit, int bSet)
        {
            CObject5576_150* p = i;
            {
                byte* conf = (byte*)p + 28 + nConf * 3;
                if (bSet != 0)
                    SetEx60870(i, (byte)nBit, ref *conf);
                else
                    ClearEx60870(i, (byte)nBit, ref *conf);
            }
        }
        /// <summary>
        /// Read counterpart of exeFunc2_150 over the same offset-28 block, so it sees what that
        /// method wrote.
        /// </summary>
        internal static unsafe int bkq(CObject5576_150* i, int nConf, int nBit)
        {
            CObject5576_150* p = i;
            {
                byte* conf = (byte*)p + 28 + nConf * 3;
                return CheckEx60870(i, (byte)nBit, ref *conf);
            }
        }
        /// <summary>
        /// Bit block 1 starts at byte 88; the read and write loops use bits 1 to 33, which occupy
        /// bytes 88 to 92.
        /// </summary>
        internal static unsafe void setBits1_150(CObject5576_150* i, int nBit, int bSet)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 88;
                if (bSet != 0)
                    SetEx60870(i, (byte)nBit, ref *bits);
                else
                    ClearEx60870(i, (byte)nBit, ref *bits);
            }
        }
        internal static unsafe int getBits1_150(CObject5576_150* i, int nBit)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 88;
                return CheckEx60870(i, (byte)nBit, ref *bits);
            }
        }
        /// <summary>
        /// Bit block 2 starts at byte 93; bits 1 to 31 occupy bytes 93 to 96.
        /// </summary>
        internal static unsafe void setBits2_150(CObject5576_150* i, int nBit, int bSet)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 93;
                if (bSet != 0)
                    SetEx60870(i, (byte)nBit, ref *bits);
                else
                    ClearEx60870(i, (byte)nBit, ref *bits);
            }
        }
        internal static unsafe int getBits2_150(CObject5576_150* i, int nBit)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 93;
                return CheckEx60870(i, (byte)nBit, ref *bits);
            }
        }
        /// <summary>
        /// Bit block 3 starts at byte 98; bits 1 to 12 occupy bytes 98 and 99.
        /// </summary>
        internal static unsafe void setBits3_150(CObject5576_150* i, int nBit, int bSet)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 98;
                if (bSet != 0)
                    SetEx60870(i, (byte)nBit, ref *bits);
                else
                    ClearEx60870(i, (byte)nBit, ref *bits);
            }
        }
        internal static unsafe int getBits3_150(CObject5576_150* i, int nBit)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 98;
                return CheckEx60870(i, (byte)nBit, ref *bits);
            }
        }
        /// <summary>
        /// Bit block 4 is the single byte 100, of which the loops use only bits 1 and 2.
        /// </summary>
        internal static unsafe void setBits4_150(CObject5576_150* i, int nBit, int bSet)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 100;
                if (bSet != 0)
                    SetEx60870(i, (byte)nBit, ref *bits);
                else
                    ClearEx60870(i, (byte)nBit, ref *bits);
            }
        }
        internal static unsafe int getBits4_150(CObject5576_150* i, int nBit)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 100;
                return CheckEx60870(i, (byte)nBit, ref *bits);
            }
        }
        /// <summary>
        /// Bit block 5 starts at byte 101; bits 1 to 12 occupy bytes 101 and 102, so the ranges the
        /// five blocks use do not overlap.
        /// </summary>
        internal static unsafe void setBits5_150(CObject5576_150* i, int nBit, int bSet)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 101;
                if (bSet != 0)
                    SetEx60870(i, (byte)nBit, ref *bits);
                else
                    ClearEx60870(i, (byte)nBit, ref *bits);
            }
        }
        internal static unsafe int getBits5_150(CObject5576_150* i, int nBit)
        {
            CObject5576_150* p = i;
            {
                byte* bits = (byte*)p + 101;
                return CheckEx60870(i, (byte)nBit, ref *bits);
            }
        }
        /// <summary>
        /// Consumes one value per bit from the data manager, in ascending order from bit 1 to bit
        /// 33, matching writeBits1_150. A nonzero value sets the bit and zero clears it. Bit 0 is
        /// never touched.
        /// </summary>
        internal static unsafe void readBits1_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 33; nBit++)
                setBits1_150(i, nBit, ExMEdata_read(dataMngr));
        }
        /// <summary>
        /// Emits bits 1 to 33 as 0 or 1, each followed by ExMEmata_write(dataMngr, 1), in the order
        /// readBits1_150 expects.
        /// </summary>
        internal static unsafe void writeBits1_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 33; nBit++)
            {
                ExMEdata_write(dataMngr, getBits1_150(i, nBit));
                ExMEmata_write(dataMngr, 1);
            }
        }
        /// <summary>
        /// Same pattern as readBits1_150 for block 2, with 31 values.
        /// </summary>
        internal static unsafe void readBits2_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 31; nBit++)
                setBits2_150(i, nBit, ExMEdata_read(dataMngr));
        }
        /// <summary>
        /// Emits block 2 bits 1 to 31 in the order readBits2_150 consumes them.
        /// </summary>
        internal static unsafe void writeBits2_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 31; nBit++)
            {
                ExMEdata_write(dataMngr, getBits2_150(i, nBit));
                ExMEmata_write(dataMngr, 1);
            }
        }
        /// <summary>
        /// Same pattern for block 3, with 12 values.
        /// </summary>
        internal static unsafe void readBits3_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 12; nBit++)
                setBits3_150(i, nBit, ExMEdata_read(dataMngr));
        }
        /// <summary>
        /// Emits block 3 bits 1 to 12 in the order readBits3_150 consumes them.
        /// </summary>
        internal static unsafe void writeBits3_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 12; nBit++)
            {
                ExMEdata_write(dataMngr, getBits3_150(i, nBit));
                ExMEmata_write(dataMngr, 1);
            }
        }
        /// <summary>
        /// Same pattern for block 4, with 2 values.
        /// </summary>
        internal static unsafe void readBits4_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 2; nBit++)
                setBits4_150(i, nBit, ExMEdata_read(dataMngr));
        }
        /// <summary>
        /// Emits block 4 bits 1 and 2 in the order readBits4_150 consumes them.
        /// </summary>
        internal static unsafe void writeBits4_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 2; nBit++)
            {
                ExMEdata_write(dataMngr, getBits4_150(i, nBit));
                ExMEmata_write(dataMngr, 1);
            }
        }
        /// <summary>
        /// Same pattern for block 5, with 12 values.
        /// </summary>
        internal static unsafe void readBits5_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 12; nBit++)
                setBits5_150(i, nBit, ExMEdata_read(dataMngr));
        }
        /// <summary>
        /// Emits block 5 bits 1 to 12 in the order readBits5_150 consumes them.
        /// </summary>
        internal static unsafe void writeBits5_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            for (int nBit = 1; nBit <= 12; nBit++)
            {
                ExMEdata_write(dataMngr, getBits5_150(i, nBit));
                ExMEmata_write(dataMngr, 1);
            }
        }
        /// <summary>
        /// Writes three flags derived from group 6 of the offset-28 block and from Variante. The
        /// first is set when bit 3 or bit 2 is set. The second needs bit 2 and Variante 2 or 3, and
        /// the third needs bit 2 and Variante 3. Example with bit 2 set: Variante 3 gives 1, 1, 1;
        /// Variante 2 gives 1, 1, 0; Variante 1 gives 1, 0, 0.
        /// </summary>
        internal static unsafe void writeFuncStatus_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            int value1 = (bkq(i, 6, 3) == 0 && bkq(i, 6, 2) == 0) ? 0 : 1;
            ExMEdata_write(dataMngr, value1);
            ExMEmata_write(dataMngr, 1);
            int value2 = (bkq(i, 6, 2) != 0 && (i->Variante == 2 || i->Variante == 3)) ? 1 : 0;
            ExMEdata_write(dataMngr, value2);
            ExMEmata_write(dataMngr, 1);
            int value3 = (bkq(i, 6, 2) != 0 && i->Variante == 3) ? 1 : 0;
            ExMEdata_write(dataMngr, value3);
            ExMEmata_write(dataMngr, 1);
        }
        /// <summary>
        /// Writes 25 status values in a fixed order, each followed by ExMEmata_write(dataMngr, 1).
        /// Three positions are the constant 0, and bits 6, 7, 10, 11 and 16 each appear twice. The
        /// output position of a bit is therefore set by this sequence, not by its number.
        /// </summary>
        internal static unsafe void writeMeldStatus_150(CObject5576_150* i, CDataManager* dataMngr)
        {
            ExMEdata_write(dataMngr, CheckEx60870(i, 0));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 1));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, 0);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 6));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 7));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 8));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 9));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 10));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 11));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 16));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 4));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 5));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 15));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 12));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 13));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, 0);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 2));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 3));
            ExMEmata_write(dataMngr, 1);
            // Status bit 14 is emitted only combined with checkAnlage8 on Anlage. The pointer is
            // cast to the _140 type, but checkAnlage8 reads only the code number.
            int value = (CheckEx60870(i, 14) != 0 && checkAnlage8((CObject5576_140*)i, i->Anlage)) ? 1 : 0;
            ExMEdata_write(dataMngr, value);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 6));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 7));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, 0);
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 10));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 11));
            ExMEmata_write(dataMngr, 1);
            ExMEdata_write(dataMngr, CheckEx60870(i, 16));
            ExMEmata_write(dataMngr, 1);
        }
        /// <summary>
        /// Same output layout as hdrFunc_140_1, but the two channel states come from bkq, which
        /// reads bit 5 of groups 6 and 5 in the offset-28 block. With kanal3 set and that bit clear
        /// in group 5, channel 3 yields data 1, 0, 1, 0.
        /// </summary>
        internal static unsafe void hdrFunc_150_1(CObject5576_150* i, CDataManager* dataMngr)
        {
            checkKarte(i, (int)i->Anlage);
            // Shared by the channel 1 and channel 2 loops.
            int num1 = bkq(i, 6, 5);
            uint index1 = Convert.ToUInt32(2);
            do
            {
                if (i->kanal1 != 0)
                {
                    int value = (num1 == 0 ? 1 : 0);
                    ExMEdata_write(dataMngr, value);
                }
                ExMEmata_write(dataMngr, 1);
                if (i->kanal1 != 0)
                    ExMEdata_write(dataMngr, num1);
                ExMEmata_write(dataMngr, 1);
                index1 = Convert.ToUInt32(index1 - 1);
            }
            while (index1 > 0);
            uint index2 = (uint)2;
            do
            {
                if (i->kanal2 != 0)
                {
                    int value = (num1 == 0 ? 1 : 0);
                    ExMEdata_write(dataMngr, value);
                }
                ExMEmata_write(dataMngr, 1);
                if (i->kanal2 != 0)
                    ExMEdata_write(dataMngr, num1);
                ExMEmata_write(dataMngr, 1);
                index2 = Convert.ToUInt32(index2 - 1);
            }
            while (index2 > 0);
            // Shared by the channel 3 and channel 4 loops.
            int num2 = bkq(i, 5, 5);
            uint index3 = (uint)2;
            do
            {
                if (i->kanal3 != 0)
                {
                    int value = (num2 == 0 ? 1 : 0);
                    ExMEdata_write(dataMngr, value);
                }
                ExMEmata_write(dataMngr, 1);
                if (i->kanal3 != 0)
                    ExMEdata_write(dataMngr, num2);
                ExMEmata_write(dataMngr, 1);
                index3 = Convert.ToUInt32(index3 - 1);
            }
            while (index3 > 0);
            uint index4 = (uint)2;
            do
            {
                if (i->kanal4 != 0)
                {
                    int value = (num2 == 0 ? 1 : 0);
                    ExMEdata_write(dataMngr, value);
                }
                ExMEmata_write(dataMngr, 1);
                if (i->kanal4 != 0)
                    ExMEdata_write(dataMngr, num2);
                ExMEmata_write(dataMngr, 1);
                index4 = Convert.ToUInt32(index4 - 1);
            }
            while (index4 > 0);
        }
    }
