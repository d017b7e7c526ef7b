/*
 * Moves controller configuration bits into a sequence of data fields and back. Every writer walks
 * the field list with a cursor: it sets a flag on the current field with SetLockFlag or
 * SetVisibleFlag, then calls SkipListNodes with 1 before the next field, so each method fills a
 * fixed run of fields in a fixed order. Each Restore method reads the same run back with
 * PopNumericValueAsInt, one value per bit, and sets or clears the bit at the same base offset, so
 * a Write and Restore pair must keep the same bit count and order. Most derived flags combine two
 * bit groups, a type code stored as a short at offset 62 or 60, and predicates on that code.
 */

unsafe partial class Module1
{
    /* Die folgende Subroutine fuellt die verschiedenen Datensets */
    internal static void WriteDeviceStatus(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Fills one lock flag per field in a fixed order, and the order of the blocks below is the
        // field layout, so inserting, removing or reordering a block shifts every later field.
        // Most fields follow one rule: the value is 0 only when both paired bits are set and 1
        // otherwise. For example, a group B bit that is set with a group A bit that is clear gives
        // 1.
        int wert;
        uint anzahl;
        int schritt;
        // ersterWert and zweiterWert receive numbers read from the fields at steps 2 and 3 of the
        // seven-step block further down, and step 4 compares them.
        int ersterWert = 0;
        int zweiterWert = 0;
        short typ;

        // First field: 0 only when GetConfigBitGroupB(6,3) and GetConfigBitGroupA(6,3) are both
        // nonzero.
        wert = ((GetConfigBitGroupB(i, 6, 3) != 0) && (GetConfigBitGroupA(i, 6, 3) != 0)) ? 0 : 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // a points 50 bytes into the object, and most checks in this first part pair a bit read
        // through a with the same bit number read 22 bytes in. a never changes inside the loops,
        // so each loop writes one identical value to several consecutive fields.
        byte* a = (byte*)i + 50;
        for (anzahl = 2; anzahl > 0; anzahl -= 1)
        {
            wert = ((GetConfigBit(i, 9, a) != 0) && (GetConfigBit(i, 9, (byte*)i + 22) != 0)) ? 0 : 1;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
        }

        for (anzahl = 4; anzahl > 0; anzahl -= 1)
        {
            // These four fields carry the inverse of bit 12 at a, and the three after them carry
            // the raw GetConfigBit result for the same bit, so the two runs always disagree: a set
            // bit gives 0 four times and then its nonzero result three times.
            wert = (GetConfigBit(i, 12, a) == 0) ? 1 : 0;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
        }

        for (anzahl = 3; anzahl > 0; anzahl -= 1)
        {
            SetLockFlag(dataMngr, GetConfigBit(i, 12, a));
            SkipListNodes(dataMngr, 1);
        }

        // Bits 13, 14 and 17 each get one field under the both-bits rule against offset 22.
        wert = ((GetConfigBit(i, 13, a) != 0) && (GetConfigBit(i, 13, (byte*)i + 22) != 0)) ? 0 : 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        wert = ((GetConfigBit(i, 14, a) != 0) && (GetConfigBit(i, 14, (byte*)i + 22) != 0)) ? 0 : 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        wert = ((GetConfigBit(i, 17, a) != 0) && (GetConfigBit(i, 17, (byte*)i + 22) != 0)) ? 0 : 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        for (anzahl = 4; anzahl > 0; anzahl -= 1)
        {
            // Four fields share the bit 5 both-bits result; a single field further down gets the
            // plain inverse of bit 5 at a.
            wert = ((GetConfigBit(i, 5, a) != 0) && (GetConfigBit(i, 5, (byte*)i + 22) != 0)) ? 0 : 1;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
        }

        // Bit 18 under the both-bits rule fills two fields here, and the same test fills one more
        // field after the bit 5 inverse.
        anzahl = 2;
        do
        {
            if ((GetConfigBit(i, 18, a) != 0) && (GetConfigBit(i, 18, (byte*)i + 22) != 0))
                wert = 0;
            else
                wert = 1;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        wert = (GetConfigBit(i, 5, a) == 0) ? 1 : 0;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        wert = ((GetConfigBit(i, 18, a) != 0) && (GetConfigBit(i, 18, (byte*)i + 22) != 0)) ? 0 : 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // b points 47 bytes in and is paired with offset 19, the same 28-byte spacing as the 50
        // and 22 pair above; from here the checks also mix in the GroupA and GroupB helpers.
        byte* b = (byte*)i + 47;

        wert = ((GetConfigBit(i, 3, b) != 0) && (GetConfigBit(i, 3, (byte*)i + 19) != 0)) ? 0 : 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        anzahl = 2;
        do
        {
            // In these two fields the second condition comes from GetConfigBitGroupA(5,9) rather
            // than from offset 19.
            if ((GetConfigBit(i, 9, b) != 0) && (GetConfigBitGroupA(i, 5, 9) != 0))
                wert = 0;
            else
                wert = 1;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        anzahl = 4;
        do
        {
            // Four inverse fields followed by three direct fields of GetConfigBitGroupB(5,12)
            // mirror the bit 12 pattern used with a above.
            wert = (GetConfigBitGroupB(i, 5, 12) == 0) ? 1 : 0;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        anzahl = 3;
        do
        {
            SetLockFlag(dataMngr, GetConfigBitGroupB(i, 5, 12));
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        if ((GetConfigBit(i, 13, b) != 0) && (GetConfigBit(i, 13, (byte*)i + 19) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        wert = ((GetConfigBit(i, 14, b) != 0) && (GetConfigBit(i, 14, (byte*)i + 19) != 0)) ? 0 : 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        anzahl = 4;
        do
        {
            // Five consecutive fields, four in the loop and one after it, all get the inverse of
            // GetConfigBitGroupB(5,5).
            wert = (GetConfigBitGroupB(i, 5, 5) == 0) ? 1 : 0;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        wert = (GetConfigBitGroupB(i, 5, 5) == 0) ? 1 : 0;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // In this group 4 run each field is 0 only when the group B and group A bits of the same
        // number are both set. Bits 6 and 8 each fill two consecutive fields with the same value.
        if ((GetConfigBitGroupB(i, 4, 3) != 0) && (GetConfigBitGroupA(i, 4, 3) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        if ((GetConfigBitGroupB(i, 4, 4) != 0) && (GetConfigBitGroupA(i, 4, 4) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        if ((GetConfigBitGroupB(i, 4, 6) != 0) && (GetConfigBitGroupA(i, 4, 6) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        if ((GetConfigBitGroupB(i, 4, 6) != 0) && (GetConfigBitGroupA(i, 4, 6) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        if ((GetConfigBitGroupB(i, 4, 8) != 0) && (GetConfigBitGroupA(i, 4, 8) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        if ((GetConfigBitGroupB(i, 4, 8) != 0) && (GetConfigBitGroupA(i, 4, 8) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        if ((GetConfigBitGroupB(i, 4, 9) != 0) && (GetConfigBitGroupA(i, 4, 9) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        anzahl = 4;
        do
        {
            // The first four fields are 0 when GetConfigBitGroupB(4,12) is set and IsGroupEleven
            // holds for the short at offset 62, and the next three are 0 when that bit is clear
            // and IsGroupEleven holds. At most one of the two runs can hold zeros, and when
            // IsGroupEleven is false all seven fields are 1.
            if ((GetConfigBitGroupB(i, 4, 12) != 0) && IsGroupEleven(i, *(short*)((byte*)i + 62)))
                wert = 0;
            else
                wert = 1;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        anzahl = 3;
        do
        {
            if ((GetConfigBitGroupB(i, 4, 12) == 0) && IsGroupEleven(i, *(short*)((byte*)i + 62)))
                wert = 0;
            else
                wert = 1;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        if ((GetConfigBitGroupB(i, 4, 13) != 0) && (GetConfigBitGroupA(i, 4, 13) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // This seven-step walk covers fields tied to GetConfigBitGroupB(4,14). Steps 0, 1 and 6
        // write its inverse and skip ahead. Steps 2 and 3 write the inverse and then call
        // PopNumericValueAsInt instead of SkipListNodes, taking the numbers of those fields into
        // ersterWert and zweiterWert.
        schritt = 0;
        do
        {
            switch (schritt)
            {
                case 0:
                case 1:
                case 6:
                    wert = (GetConfigBitGroupB(i, 4, 14) == 0) ? 1 : 0;
                    SetLockFlag(dataMngr, wert);
                    SkipListNodes(dataMngr, 1);
                    break;

                case 2:
                    wert = (GetConfigBitGroupB(i, 4, 14) == 0) ? 1 : 0;
                    SetLockFlag(dataMngr, wert);
                    ersterWert = PopNumericValueAsInt(dataMngr);
                    break;

                case 3:
                    wert = (GetConfigBitGroupB(i, 4, 14) == 0) ? 1 : 0;
                    SetLockFlag(dataMngr, wert);
                    zweiterWert = PopNumericValueAsInt(dataMngr);
                    break;

                case 4:
                    // Step 4 is 0 only when the two numbers read at steps 2 and 3 are equal and
                    // the bit is set. With the bit set, 5 and 5 give 0, while 5 and 6 give 1.
                    if ((ersterWert == zweiterWert) && (GetConfigBitGroupB(i, 4, 14) != 0))
                        wert = 0;
                    else
                        wert = 1;
                    SetLockFlag(dataMngr, wert);
                    SkipListNodes(dataMngr, 1);
                    break;

                case 5:
                    // Unlike most type checks in this method, this one reads the short at offset
                    // 60, not 62. The field is 0 only when the bit is set and either HasFlag1Bit8
                    // or HasFlag2Bit4 holds for that code.
                    typ = *(short*)((byte*)i + 60);
                    if ((GetConfigBitGroupB(i, 4, 14) != 0) && (HasFlag1Bit8(i, typ) || HasFlag2Bit4(i, typ)))
                        wert = 0;
                    else
                        wert = 1;
                    SetLockFlag(dataMngr, wert);
                    SkipListNodes(dataMngr, 1);
                    break;
            }
            schritt += 1;
        } while (schritt < 7);

        // Five fields for bit 4 of group 3. Steps 0, 2 and 4 use the plain both-bits rule, while
        // steps 1 and 3 can become 0 only if GetConfigBitGroupB(8,2) is also clear.
        schritt = 0;
        do
        {
            switch (schritt)
            {
                case 1:
                case 3:
                    if ((GetConfigBitGroupB(i, 3, 4) != 0) && (GetConfigBitGroupA(i, 3, 4) != 0) && (GetConfigBitGroupB(i, 8, 2) == 0))
                        wert = 0;
                    else
                        wert = 1;
                    break;

                default:
                    if ((GetConfigBitGroupB(i, 3, 4) != 0) && (GetConfigBitGroupA(i, 3, 4) != 0))
                        wert = 0;
                    else
                        wert = 1;
                    break;
            }
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            schritt += 1;
        } while (schritt < 5);

        // Bits 5 and 6 of group 3 are tested against each other. The first field can be 0 only
        // with bit 5 set and bit 6 clear, the second only with bit 6 set and bit 5 clear, so when
        // both bits are set both fields get 1.
        if ((GetConfigBitGroupB(i, 3, 5) != 0) && (GetConfigBitGroupB(i, 3, 6) == 0) && (GetConfigBitGroupA(i, 3, 5) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 3, 6) != 0) && (GetConfigBitGroupB(i, 3, 5) == 0) && (GetConfigBitGroupA(i, 3, 6) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // Four fields for bit 10: steps 1 and 2 also need ShouldSkipWhenBit13 on the code at
        // offset 62 to return true, while steps 0 and 3 use the both-bits rule alone. The bit 11
        // block below uses the same scheme over six steps, with steps 3 and 4 extended.
        schritt = 0;
        do
        {
            switch (schritt)
            {
                case 1:
                case 2:
                    if ((GetConfigBitGroupB(i, 3, 10) != 0) && (GetConfigBitGroupA(i, 3, 10) != 0) && ShouldSkipWhenBit13(i, *(short*)((byte*)i + 62)))
                        wert = 0;
                    else
                        wert = 1;
                    break;

                default:
                    if ((GetConfigBitGroupB(i, 3, 10) != 0) && (GetConfigBitGroupA(i, 3, 10) != 0))
                        wert = 0;
                    else
                        wert = 1;
                    break;
            }
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            schritt += 1;
        } while (schritt < 4);

        schritt = 0;
        do
        {
            switch (schritt)
            {
                case 3:
                case 4:
                    if ((GetConfigBitGroupB(i, 3, 11) != 0) && (GetConfigBitGroupA(i, 3, 11) != 0) && ShouldSkipWhenBit13(i, *(short*)((byte*)i + 62)))
                        wert = 0;
                    else
                        wert = 1;
                    break;

                default:
                    if ((GetConfigBitGroupB(i, 3, 11) != 0) && (GetConfigBitGroupA(i, 3, 11) != 0))
                        wert = 0;
                    else
                        wert = 1;
                    break;
            }
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            schritt += 1;
        } while (schritt < 6);
        // After the six bit 11 fields the cursor steps over one more field without a SetLockFlag
        // call for it.
        SkipListNodes(dataMngr, 1);

        wert = (GetConfigBitGroupB(i, 3, 12) == 0) ? 1 : 0;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        for (anzahl = 2; anzahl > 0; anzahl -= 1)
        {
            wert = (GetConfigBitGroupB(i, 3, 19) == 0) ? 1 : 0;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
        }

        // Bit 13 uses the same extended scheme, but here ShouldSkipWhenBit13 receives the short at
        // offset 60.
        schritt = 0;
        do
        {
            switch (schritt)
            {
                case 1:
                case 2:
                    if ((GetConfigBitGroupB(i, 3, 13) != 0) && (GetConfigBitGroupA(i, 3, 13) != 0) && ShouldSkipWhenBit13(i, *(short*)((byte*)i + 60)))
                        wert = 0;
                    else
                        wert = 1;
                    break;

                default:
                    if ((GetConfigBitGroupB(i, 3, 13) != 0) && (GetConfigBitGroupA(i, 3, 13) != 0))
                        wert = 0;
                    else
                        wert = 1;
                    break;
            }
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            schritt += 1;
        } while (schritt < 4);

        anzahl = 2;
        do
        {
            if ((GetConfigBitGroupB(i, 3, 23) != 0) && (GetConfigBitGroupA(i, 3, 23) != 0))
                wert = 0;
            else
                wert = 1;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        if ((GetConfigBitGroupB(i, 3, 15) != 0) && (GetConfigBitGroupA(i, 3, 15) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // Nineteen consecutive fields all get the inverse of GetConfigBitGroupB(2,10).
        anzahl = 19;
        do
        {
            wert = (GetConfigBitGroupB(i, 2, 10) == 0) ? 1 : 0;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        // In the two group 2 blocks, the zero case of steps 1 and 2 needs only the group B bit and
        // ShouldSkipWhenBit13. Steps 0 and 3 write the plain inverse of the group B bit.
        schritt = 0;
        do
        {
            switch (schritt)
            {
                case 1:
                case 2:
                    if ((GetConfigBitGroupB(i, 2, 11) != 0) && ShouldSkipWhenBit13(i, *(short*)((byte*)i + 62)))
                        wert = 0;
                    else
                        wert = 1;
                    break;

                default:
                    wert = (GetConfigBitGroupB(i, 2, 11) == 0) ? 1 : 0;
                    break;
            }
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            schritt += 1;
        } while (schritt < 4);

        schritt = 0;
        do
        {
            switch (schritt)
            {
                case 1:
                case 2:
                    if ((GetConfigBitGroupB(i, 2, 12) != 0) && ShouldSkipWhenBit13(i, *(short*)((byte*)i + 62)))
                        wert = 0;
                    else
                        wert = 1;
                    break;

                default:
                    wert = (GetConfigBitGroupB(i, 2, 12) == 0) ? 1 : 0;
                    break;
            }
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            schritt += 1;
        } while (schritt < 4);

        // In this group 1 run each listed bit number gets one field, which is 0 only when the
        // group B and group A bits are both set; bit 20 fills two fields.
        if ((GetConfigBitGroupB(i, 1, 1) != 0) && (GetConfigBitGroupA(i, 1, 1) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 3) != 0) && (GetConfigBitGroupA(i, 1, 3) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 4) != 0) && (GetConfigBitGroupA(i, 1, 4) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 6) != 0) && (GetConfigBitGroupA(i, 1, 6) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 7) != 0) && (GetConfigBitGroupA(i, 1, 7) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 8) != 0) && (GetConfigBitGroupA(i, 1, 8) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 9) != 0) && (GetConfigBitGroupA(i, 1, 9) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 10) != 0) && (GetConfigBitGroupA(i, 1, 10) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 11) != 0) && (GetConfigBitGroupA(i, 1, 11) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 13) != 0) && (GetConfigBitGroupA(i, 1, 13) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 14) != 0) && (GetConfigBitGroupA(i, 1, 14) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 15) != 0) && (GetConfigBitGroupA(i, 1, 15) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        anzahl = 2;
        do
        {
            if ((GetConfigBitGroupB(i, 1, 20) != 0) && (GetConfigBitGroupA(i, 1, 20) != 0))
                wert = 0;
            else
                wert = 1;
            SetLockFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);

        if ((GetConfigBitGroupB(i, 1, 21) != 0) && (GetConfigBitGroupA(i, 1, 21) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
        if ((GetConfigBitGroupB(i, 1, 22) != 0) && (GetConfigBitGroupA(i, 1, 22) != 0))
            wert = 0;
        else
            wert = 1;
        SetLockFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        /* freie Felder */
        anzahl = 21;
        // The last 21 fields always get 0 as their lock flag. After them, two more fields are
        // stepped over with no flag call.
        do
        {
            SetLockFlag(dataMngr, 0);
            SkipListNodes(dataMngr, 1);
            anzahl -= 1;
        } while (anzahl > 0);
        SkipListNodes(dataMngr, 1);
        SkipListNodes(dataMngr, 1);
    }

    /* Die folgende Subroutine liest die potenzialfreien Ausgaenge zurueck */
    internal static void RestoreOutputFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Reads 45 fields in order and stores each one as bits 1 to 45 at offset 68, where any
        // nonzero value sets the bit and zero clears it. There is no SkipListNodes here, so the
        // loop relies on each PopNumericValueAsInt call to move on to the next field, matching the
        // one field per bit that WriteOutputFlags emits.
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 68; bitNr <= 45; ++bitNr)
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
                SetConfigBit(i, bitNr, a);
            else
                ClearConfigBit(i, bitNr, a);
        }
    }

    internal static void WriteOutputFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Writes bits 1 to 45 from offset 68 as visible flags, one field per bit, in the same
        // order that RestoreOutputFlags reads them back.
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 68; bitNr <= 45; ++bitNr)
        {
            switch (bitNr)
            {
                // Bits 21 to 32 get an extra check before their flag is written: the field's
                // number is read, and the -1 skips afterwards bring the cursor back so that
                // SetVisibleFlag and the following skip still act on this same field.
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    {
                        // A value whose low 16 bits are all ones, such as -1 or 65535, triggers
                        // PopAndUpdateParameter with fixed arguments. The -1 skip before that call
                        // steps back over the field just read.
                        if ((ushort)PopNumericValueAsInt(dataMngr) == 65535)
                        {
                            SkipListNodes(dataMngr, -1);
                            PopAndUpdateParameter(dataMngr, (NativeValue*)500, 0, 4);
                        }
                        // Steps back over the field consumed by the last pop, so the cursor sits
                        // on the current bit's field again.
                        SkipListNodes(dataMngr, -1);
                        break;
                    }
            }
            SetVisibleFlag(dataMngr, GetConfigBit(i, bitNr, a));
            SkipListNodes(dataMngr, 1);
        }
    }

    internal static void RestoreAlarmFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Reads 31 alarm bits at offset 74 with the same scheme as RestoreOutputFlags, so the
        // count must match WriteAlarmFlags.
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 74; bitNr <= 31; ++bitNr)
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
                SetConfigBit(i, bitNr, a);
            else
                ClearConfigBit(i, bitNr, a);
        }
    }

    internal static void WriteAlarmFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Writes one visible flag per alarm bit, 1 to 31 at offset 74, in the order
        // RestoreAlarmFlags reads them.
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 74; bitNr <= 31; ++bitNr)
        {
            SetVisibleFlag(dataMngr, GetConfigBit(i, bitNr, a));
            SkipListNodes(dataMngr, 1);
        }
    }

    internal static void RestoreTimerFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Reads twelve bits at offset 79, where nonzero sets a bit and zero clears it, paired
        // field for field with WriteTimerFlags.
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 79; bitNr <= 12; ++bitNr)
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
                SetConfigBit(i, bitNr, a);
            else
                ClearConfigBit(i, bitNr, a);
        }
    }

    internal static void WriteTimerFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Writes the same twelve bits at offset 79 in the same order.
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 79; bitNr <= 12; ++bitNr)
        {
            SetVisibleFlag(dataMngr, GetConfigBit(i, bitNr, a));
            SkipListNodes(dataMngr, 1);
        }
    }

    /* Die folgende Subroutine liest die pseudo-potenzialfreien Kontakte */
    internal static void RestoreCounterFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Reads only two bits, at offset 81, paired with WriteCounterFlags.
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 81; bitNr <= 2; ++bitNr)
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
                SetConfigBit(i, bitNr, a);
            else
                ClearConfigBit(i, bitNr, a);
        }
    }

    /* Die folgende Subroutine schreibt die pseudo-potenzialfreien Kontakte */
    internal static void WriteCounterFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 81; bitNr <= 2; ++bitNr)
        {
            SetVisibleFlag(dataMngr, GetConfigBit(i, bitNr, a));
            SkipListNodes(dataMngr, 1);
        }
    }

    internal static void RestoreRelayFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Reads twelve bits at offset 82 with the same scheme, paired with WriteRelayFlags.
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 82; bitNr <= 12; ++bitNr)
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
                SetConfigBit(i, bitNr, a);
            else
                ClearConfigBit(i, bitNr, a);
        }
    }

    internal static void WriteRelayFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Writes the twelve bits at offset 82 in the order RestoreRelayFlags expects.
        byte bitNr;
        byte* a;
        for (bitNr = 1, a = (byte*)i + 82; bitNr <= 12; ++bitNr)
        {
            SetVisibleFlag(dataMngr, GetConfigBit(i, bitNr, a));
            SkipListNodes(dataMngr, 1);
        }
    }

    internal static void WriteStatusSummary(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Writes three visible flags from bits 2 and 3 at offset 50 and the short at offset 64,
        // each narrower than the one before: the third implies the second and the second implies
        // the first. Bit 2 set with code 2 gives 1, 1, 0; bit 3 set alone gives 1, 0, 0.
        byte* a = (byte*)i + 50;
        int wert;
        short typ;

        if ((GetConfigBit(i, 3, a) == 0) && (GetConfigBit(i, 2, a) == 0))
            wert = 0;
        else
            wert = 1;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        wert = 0;
        if (GetConfigBit(i, 2, a) != 0)
        {
            typ = *(short*)((byte*)i + 64);
            if ((typ == 2) || (typ == 3))
                wert = 1;
        }
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        if ((GetConfigBit(i, 2, a) != 0) && (*(short*)((byte*)i + 64) == 3))
            wert = 1;
        else
            wert = 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);
    }

    internal static void WriteDerivedStatus(CObject5573_200* i, CDataManager* dataMngr)
    {
        // Writes a fixed sequence of visible flags derived from the type code at offset 62 and
        // from bits at offsets 41, 44, 47 and 50. Several fields always get 0, but each still
        // holds a place in the sequence, so removing one shifts every field after it.
        short typ;
        int gruppe, rest;
        bool bereich;
        int wert;
        int aktiv;
        int hatFunktion;

        // The code splits into tens and units by integer division. Code 19 gives gruppe 1 and rest
        // 9, which is excluded, while 23 gives 2 and 3 and passes. Any code below 10, including
        // negative ones, fails, and so does any code from 120 up.
        typ = *(short*)((byte*)i + 62);
        gruppe = typ / 10;
        rest = typ - gruppe * 10;
        bereich = (gruppe >= 1) && (gruppe <= 11) && ((gruppe != 1) || (rest != 9));
        wert = (bereich && (GetConfigBit(i, 2, (byte*)i + 50) != 0)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // This range takes groups 3, 4 and 10 but leaves out units digit 5 in group 3, so 35 fails
        // while 34, 42 and 105 pass. The same test appears again further down, paired with bit 1
        // at offset 47.
        typ = *(short*)((byte*)i + 62);
        gruppe = typ / 10;
        rest = typ - gruppe * 10;
        bereich = ((gruppe == 3) && (rest != 5)) || (gruppe == 4) || (gruppe == 10);
        wert = (bereich && (GetConfigBit(i, 2, (byte*)i + 47) != 0)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        wert = IsRegularAnlage(i, *(short*)((byte*)i + 62)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        typ = *(short*)((byte*)i + 62);
        // Matches a field written near the end of the method: it is 1 when IsSpecialRangeA holds,
        // or when IsStandardGroup holds and HasFlag1Bit8 does not.
        wert = (IsSpecialRangeA(i, typ) || (IsStandardGroup(i, typ) && !HasFlag1Bit8(i, typ))) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        wert = HasFlag1Bit7(i, *(short*)((byte*)i + 62)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // IsNotBlockedCode gates bits at offset 44: bit 5 here, bit 1 further down, and bit 2 in
        // aktiv.
        wert = (IsNotBlockedCode(i, *(short*)((byte*)i + 62)) && (GetConfigBit(i, 5, (byte*)i + 44) != 0)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // IsRegularAnlage combined with a bit at offset 50 recurs: bit 3 here and again near the
        // end, and bit 1 below.
        wert = (IsRegularAnlage(i, *(short*)((byte*)i + 62)) && (GetConfigBit(i, 3, (byte*)i + 50) != 0)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        typ = *(short*)((byte*)i + 62);
        // The bit that counts depends on the code: bit 3 at offset 47 when IsSpecialRangeA holds,
        // and bit 3 at offset 44 when IsStandardGroup holds. Either path gives 1.
        if ((IsSpecialRangeA(i, typ) && (GetConfigBit(i, 3, (byte*)i + 47) != 0)) || (IsStandardGroup(i, typ) && (GetConfigBit(i, 3, (byte*)i + 44) != 0)))
            wert = 1;
        else
            wert = 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        wert = (IsRegularAnlage(i, *(short*)((byte*)i + 62)) && (GetConfigBit(i, 1, (byte*)i + 50) != 0)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        typ = *(short*)((byte*)i + 62);
        gruppe = typ / 10;
        rest = typ - gruppe * 10;
        bereich = ((gruppe == 3) && (rest != 5)) || (gruppe == 4) || (gruppe == 10);
        wert = (bereich && (GetConfigBit(i, 1, (byte*)i + 47) != 0)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // These four fields always get 0.
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        wert = (IsNotBlockedCode(i, *(short*)((byte*)i + 62)) && (GetConfigBit(i, 1, (byte*)i + 44) != 0)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        typ = *(short*)((byte*)i + 62);
        // aktiv is computed before SetzeAnlagenFunktionsweise runs. The call is repeated when bit
        // 128 of bFktw1_gl or bit 11 at offset 41 is set, and hatFunktion then takes bit 128 as it
        // stands after that repeat; if neither is set, hatFunktion stays 0.
        aktiv = (IsNotBlockedCode(i, typ) && (GetConfigBit(i, 2, (byte*)i + 44) != 0)) ? 1 : 0;
        SetzeAnlagenFunktionsweise(typ, GetConfigBit(i, 18, (byte*)i + 41));
        hatFunktion = 0;
        if (((bFktw1_gl & 128) != 0) || (GetConfigBit(i, 11, (byte*)i + 41) != 0))
        {
            SetzeAnlagenFunktionsweise(typ, GetConfigBit(i, 18, (byte*)i + 41));
            if ((bFktw1_gl & 128) != 0)
                hatFunktion = 1;
        }
        // The field is 1 when aktiv or hatFunktion is 1, and 0 only when both are 0.
        wert = ((aktiv == 0) && (hatFunktion == 0)) ? 0 : 1;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // The same SetzeAnlagenFunktionsweise sequence runs again, but its outcome does not reach
        // this field, which always gets 0.
        typ = *(short*)((byte*)i + 62);
        SetzeAnlagenFunktionsweise(typ, GetConfigBit(i, 18, (byte*)i + 41));
        if (((bFktw1_gl & 128) != 0) || (GetConfigBit(i, 11, (byte*)i + 41) != 0))
        {
            SetzeAnlagenFunktionsweise(typ, GetConfigBit(i, 18, (byte*)i + 41));
        }
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        wert = IsRegularAnlage(i, *(short*)((byte*)i + 62)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        typ = *(short*)((byte*)i + 62);
        wert = (IsSpecialRangeA(i, typ) || (IsStandardGroup(i, typ) && !HasFlag1Bit8(i, typ))) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        wert = (IsRegularAnlage(i, *(short*)((byte*)i + 62)) && (GetConfigBit(i, 3, (byte*)i + 50) != 0)) ? 1 : 0;
        SetVisibleFlag(dataMngr, wert);
        SkipListNodes(dataMngr, 1);

        // The last two fields take IsFieldEnabled for 11 and 16 as returned, without mapping the
        // result to 0 or 1.
        SetVisibleFlag(dataMngr, IsFieldEnabled(i, 11));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, IsFieldEnabled(i, 16));
        SkipListNodes(dataMngr, 1);
    }

    internal static void WriteEdgeFlags(CObject5573_200* i, CDataManager* dataMngr)
    {
        // PrepareEdgeFlags runs first with the code at offset 62, and the int words at offsets 84,
        // 88, 92 and 96 that gate the writes below are read only after it.
        PrepareEdgeFlags(i, *(short*)((byte*)i + 62));
        uint anzahl;
        // Each gated block covers four fields as two pairs, where the first field of a pair gets
        // the inverse of the bit and the second gets the bit result, so a result of 1 gives 0, 1,
        // 0, 1. When the gate word is zero no flag is written, but the cursor still steps, so the
        // positions of later fields stay the same.
        int wert = GetConfigBit(i, 5, (byte*)i + 50);
        for (anzahl = 2; anzahl > 0; anzahl -= 1)
        {
            if (*(int*)((byte*)i + 84) != 0)
                SetVisibleFlag(dataMngr, (wert == 0) ? 1 : 0);
            SkipListNodes(dataMngr, 1);
            if (*(int*)((byte*)i + 84) != 0)
                SetVisibleFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
        }

        for (anzahl = 2; anzahl > 0; anzahl -= 1)
        {
            if (*(int*)((byte*)i + 88) != 0)
                SetVisibleFlag(dataMngr, (wert == 0) ? 1 : 0);
            SkipListNodes(dataMngr, 1);
            if (*(int*)((byte*)i + 88) != 0)
                SetVisibleFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
        }

        // The last eight fields switch to bit 5 at offset 47, gated by the words at offsets 92 and
        // 96.
        wert = GetConfigBit(i, 5, (byte*)i + 47);

        for (anzahl = 2; anzahl > 0; anzahl -= 1)
        {
            if (*(int*)((byte*)i + 92) != 0)
                SetVisibleFlag(dataMngr, (wert == 0) ? 1 : 0);
            SkipListNodes(dataMngr, 1);
            if (*(int*)((byte*)i + 92) != 0)
                SetVisibleFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
        }

        for (anzahl = 2; anzahl > 0; anzahl -= 1)
        {
            if (*(int*)((byte*)i + 96) != 0)
                SetVisibleFlag(dataMngr, (wert == 0) ? 1 : 0);
            SkipListNodes(dataMngr, 1);
            if (*(int*)((byte*)i + 96) != 0)
                SetVisibleFlag(dataMngr, wert);
            SkipListNodes(dataMngr, 1);
        }
    }
}
