/*
 * Classifies an integer code, read as a short at offset 52 of a CObject5575_130, by its tens digit
 * (anlage / 10) and its units digit (anlage - decade * 10). Small predicates test those digits,
 * and avo combines them with ast lookups to answer a numbered question as 0 or 1. auu and auv
 * first pass that code to auw, then send a fixed series of bwa and bvs calls to a CDataManager,
 * built from int fields at offsets 76 to 108. A second group reads, clears or sets single bits in
 * byte areas inside a CObject5575_140, all through awv, aww and awx.
 */
using System.Runtime;

unsafe internal partial class Module1
{
    /// <summary>
    /// Runs four identical two-pass blocks, one for each int flag at offsets 76, 80, 84 and 88. On
    /// each pass a nonzero flag sends bwa with the inverted state, bvs 1, bwa with the state, then
    /// bvs 1. A zero flag sends only the two bvs 1 calls, so the count of bvs calls is the same
    /// either way.
    /// </summary>
    internal static void auu(CObject5575_130* i, CDataManager* dataMngr)
    {
        auw(i, *(short*)((nint)i + 52L));
        var state = asy(i, 6, 5);
        // pass starts at 2 and is decremented before the test, so each do-while body runs exactly
        // twice.
        var pass = (uint)2;
        do
        {
            if (*(int*)((nint)i + 76L) != 0)
            {
                // Any nonzero state maps to 0 and zero maps to 1, so a state of 7 gives 0.
                var inverted = state == 0 ? 1 : 0;
                bwa(dataMngr, inverted);
            }

            bvs(dataMngr, 1);
            if (*(int*)((nint)i + 76L) != 0)
                bwa(dataMngr, state);
            bvs(dataMngr, 1);
            pass -= 1;
        } while (pass > 0);

        pass = 2;
        do
        {
            if (*(int*)((nint)i + 80L) != 0)
            {
                var inverted = state == 0 ? 1 : 0;
                bwa(dataMngr, inverted);
            }

            bvs(dataMngr, 1);
            if (*(int*)((nint)i + 80L) != 0)
                bwa(dataMngr, state);
            bvs(dataMngr, 1);
            pass -= 1;
        } while (pass > 0);

        // The state is re-read with first argument 5 before the blocks for offsets 84 and 88; the
        // blocks for 76 and 80 used the value read with 6.
        state = asy(i, 5, 5);
        pass = 2;
        do
        {
            if (*(int*)((nint)i + 84L) != 0)
            {
                var inverted = state == 0 ? 1 : 0;
                bwa(dataMngr, inverted);
            }

            bvs(dataMngr, 1);
            if (*(int*)((nint)i + 84L) != 0)
                bwa(dataMngr, state);
            bvs(dataMngr, 1);
            pass -= 1;
        } while (pass > 0);

        pass = 2;
        do
        {
            if (*(int*)((nint)i + 88L) != 0)
            {
                var inverted = state == 0 ? 1 : 0;
                bwa(dataMngr, inverted);
            }

            bvs(dataMngr, 1);
            if (*(int*)((nint)i + 88L) != 0)
                bwa(dataMngr, state);
            bvs(dataMngr, 1);
            pass -= 1;
        } while (pass > 0);
    }

    /// <summary>
    /// Writes three groups of field values, each value followed by bvs 1, with bvs 3 and then bvs 5
    /// between the groups. The first two groups use offsets 76, 84 and 92; the third uses 108, 84,
    /// 92 and adds a fourth value from 96.
    /// </summary>
    internal static void auv(CObject5575_130* i, CDataManager* dataMngr)
    {
        auw(i, *(short*)((nint)i + 52L));
        bwa(dataMngr, *(int*)((nint)i + 76L));
        bvs(dataMngr, 1);
        bwa(dataMngr, *(int*)((nint)i + 84L));
        bvs(dataMngr, 1);
        bwa(dataMngr, *(int*)((nint)i + 92L));
        bvs(dataMngr, 1);
        bvs(dataMngr, 3);
        bwa(dataMngr, *(int*)((nint)i + 76L));
        bvs(dataMngr, 1);
        bwa(dataMngr, *(int*)((nint)i + 84L));
        bvs(dataMngr, 1);
        bwa(dataMngr, *(int*)((nint)i + 92L));
        bvs(dataMngr, 1);
        bvs(dataMngr, 5);
        bwa(dataMngr, *(int*)((nint)i + 108L));
        bvs(dataMngr, 1);
        bwa(dataMngr, *(int*)((nint)i + 84L));
        bvs(dataMngr, 1);
        bwa(dataMngr, *(int*)((nint)i + 92L));
        bvs(dataMngr, 1);
        bwa(dataMngr, *(int*)((nint)i + 96L));
        bvs(dataMngr, 1);
    }

    internal static bool aux(CObject5575_130* i, int anlage)
    {
        // Subtracting 1 and casting to uint folds both bounds into one test, so only decades 1 to
        // 11 pass. For 5 the decade is 0, which becomes uint.MaxValue and fails; 10 and 119 pass,
        // and 120 gives 11 and fails.
        return (uint)(anlage / 10 - 1) <= 10;
    }

    internal static bool auy(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        return decade == 3 || decade == 4 || decade == 10;
    }

    internal static bool auz(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        // The result is true when the units digit is nonzero, or for any code in decades 2 and 11,
        // so 30 is false while 31, 20 and 110 are true.
        return anlage - decade * 10 != 0 || decade == 11 || decade == 2;
    }

    internal static bool ava(CObject5575_130* i, int anlage)
    {
        var unit = anlage - anlage / 10 * 10;
        // 24 gives unit 4 and returns true; 20 and 25 return false.
        return unit != 0 && unit % 2 == 0;
    }

    internal static bool avb(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        return decade == 7 || decade == 8 || decade == 11;
    }

    internal static bool avc(CObject5575_130* i, int anlage)
    {
        return anlage == 20;
    }

    internal static bool avd(CObject5575_130* i, int anlage)
    {
        return mitZP(anlage, *(int*)((nint)i + 332L));
    }

    internal static bool ave(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        var unit = anlage - decade * 10;
        // Any code with units digit 3 or 4 qualifies, such as 53; in decade 1, units 7 and 8 also
        // qualify, so 17 is true and 27 is false.
        if (unit == 3 || unit == 4)
            return true;
        return decade == 1 && (unit == 7 || unit == 8);
    }

    internal static bool avf(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        // Decades 3 and 7 qualify whole, and decade 1 only from 15 to 19.
        return decade == 3 || decade == 7 || (decade == 1 && anlage - decade * 10 >= 5);
    }

    internal static bool avg(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        return decade == 3 || decade == 4;
    }

    internal static bool avh(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        var unit = anlage - decade * 10;
        // Decade 1 is decided here alone, on units 5 to 9.
        if (decade == 1)
            return unit >= 5;

        // Decade 3 needs a nonzero unit and decade 4 needs units 1 to 4, so 30 and 45 are false.
        return decade == 2 || (decade == 3 && unit >= 1) || (decade == 4 && unit >= 1 && unit < 5) || decade == 7 || decade == 8;
    }

    internal static bool avi(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        var unit = anlage - decade * 10;
        // Selects the avh codes in decades 2 and 8, plus 41 to 44.
        return decade == 2 || (decade == 4 && unit >= 1 && unit < 5) || decade == 8;
    }

    internal static bool avj(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        var unit = anlage - decade * 10;
        // Only 110 and 113 qualify.
        return decade == 11 && (unit == 0 || unit == 3);
    }

    internal static bool avk(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        var unit = anlage - decade * 10;
        // Decade 1 returns here on units 6 or 8; beyond decade 1, only 72, 82, 111, 112 and 114
        // qualify.
        if (decade == 1)
            return unit is 6 or 8;
        if ((decade == 7 || decade == 8) && unit == 2)
            return true;
        return decade == 11 && (unit == 1 || unit == 2 || unit == 4);
    }

    internal static bool avl(CObject5575_130* i, int anlage)
    {
        return anlage == 45;
    }

    internal static bool avm(CObject5575_130* i, int anlage) =>
        avh(i, anlage) && (!avf(i, anlage) || auy(i, anlage));

    internal static bool avn(CObject5575_130* i, int anlage)
    {
        // True for units digit 9, such as 19 or 109.
        return anlage - anlage / 10 * 10 == 9;
    }

    /// <summary>
    /// Most indices need both a digit predicate on the code and a nonzero ast result, taken with a
    /// number and a byte pointer at offset 37, 40, 43 or 46. Because &amp;&amp; short-circuits, ast
    /// runs only when the predicate is true. Indices 6, 7 and 8 use predicates alone.
    /// </summary>
    internal static byte avo(CObject5575_130* i, byte nIndex)
    {
        bool result;
        if (nIndex == 0)
        {
            result = aux(i, *(short*)((nint)i + 52L)) && ast(i, 2, (byte*)((nint)i + 46L)) != 0;
        }
        else if (nIndex == 1)
        {
            result = auy(i, *(short*)((nint)i + 52L)) && ast(i, 2, (byte*)((nint)i + 43L)) != 0;
        }
        else if (nIndex == 5)
        {
            result = auy(i, *(short*)((nint)i + 52L)) && ast(i, 1, (byte*)((nint)i + 43L)) != 0;
        }
        else if (nIndex == 2)
        {
            result = auz(i, *(short*)((nint)i + 52L)) && ast(i, 1, (byte*)((nint)i + 40L)) != 0;
        }
        else if (nIndex == 3)
        {
            result = auz(i, *(short*)((nint)i + 52L)) && ast(i, 2, (byte*)((nint)i + 40L)) != 0;
        }
        else if (nIndex == 14)
        {
            // Unlike its neighbours this case uses ||, so ast(i, 11, ...) is called only when ave
            // is false.
            result = ave(i, *(short*)((nint)i + 52L)) || ast(i, 11, (byte*)((nint)i + 37L)) != 0;
        }
        else if (nIndex == 10)
        {
            result = aux(i, *(short*)((nint)i + 52L)) && ast(i, 3, (byte*)((nint)i + 46L)) != 0;
        }
        else if (nIndex == 11)
        {
            var anlage = *(short*)((nint)i + 52L);
            // Either pair suffices: decades 3 or 4 with ast on offset 43, or decades 7, 8 or 11
            // with ast on offset 40.
            result = (auy(i, anlage) && ast(i, 3, (byte*)((nint)i + 43L)) != 0) || (avb(i, anlage) && ast(i, 3, (byte*)((nint)i + 40L)) != 0);
        }
        else if (nIndex == 6)
        {
            result = aux(i, *(short*)((nint)i + 52L));
        }
        else if (nIndex == 7)
        {
            var anlage = *(short*)((nint)i + 52L);
            // Decades 3 and 4 qualify, and so do decades 7, 8 and 11 except 110 and 113.
            result = auy(i, anlage) || (avb(i, anlage) && !avj(i, anlage));
        }
        else if (nIndex == 8)
        {
            result = ave(i, *(short*)((nint)i + 52L));
        }
        else if (nIndex == 4)
        {
            result = aux(i, *(short*)((nint)i + 52L)) && ast(i, 1, (byte*)((nint)i + 46L)) != 0;
        }
        else
        {
            // nIndex == 9 is tested first, so 12, 13 and any index above 14 give 0 without calling
            // auz or ast.
            result = nIndex == 9 && auz(i, *(short*)((nint)i + 52L)) && ast(i, 5, (byte*)((nint)i + 40L)) != 0;
        }

        return result ? (byte)1 : (byte)0;
    }

    internal static bool avp(CObject5575_130* i, int anlage)
    {
        var decade = anlage / 10;
        var unit = anlage - decade * 10;
        // Qualifying codes are 30, 100 and 40 to 49.
        return ((decade == 3 || decade == 10) && unit == 0) || decade == 4;
    }

    internal static bool avq(CObject5575_130* i, int anlage)
    {
        return anlage / 10 == 11;
    }

    internal static bool avr(CObject5575_130* i, int anlage) =>
        asy(i, 6, 3) != 0 && asy(i, 6, 2) != 0 && asy(i, 6, 11) == 0 && asy(i, 3, 0) == 0;

    internal static bool avs(CObject5575_130* i, int anlage) =>
        asy(i, 5, 3) != 0 && (asy(i, 6, 2) != 0 || asy(i, 5, 2) != 0) && asy(i, 5, 11) == 0 && asy(i, 3, 0) == 0;

    internal static bool avt(CObject5575_130* i, int anlage) =>
        asy(i, 6, 3) != 0 && asy(i, 6, 11) == 0 && asy(i, 3, 0) == 0;

    internal static bool avu(CObject5575_130* i, int anlage) =>
        asy(i, 5, 3) != 0 && asy(i, 5, 11) == 0 && asy(i, 3, 0) == 0;

    /// <summary>
    /// Tests bit nr of the bit array at xconf, with byte index nr &gt;&gt; 3 and bit nr % 8. For
    /// example, nr 13 reads byte 1 with mask 0x20 and returns 1 when that bit is set. Since nr is a
    /// byte, at most 32 bytes are reachable.
    /// </summary>
    internal static int awv(CObject5575_140* i, byte nr, byte* xconf)
    {
        var bit = (byte)(nr % 8);
        var offset = (byte)(nr >> 3);
        var mask = 1;
        // The loop shifts once per bit position, so bit 0 keeps mask 1 and bit 7 gives 0x80.
        if (bit > 0u)
        {
            do
            {
                bit--;
                mask <<= 1;
            } while (bit > 0u);
        }

        return (byte)(*(byte*)(offset + (nint)xconf) & mask) == mask ? 1 : 0;
    }

    /// <summary>
    /// Clears bit nr in the byte awv would test; ANDing with the complement leaves the other seven
    /// bits of that byte as they were.
    /// </summary>
    internal static void aww(CObject5575_140* i, byte nr, byte* xconf)
    {
        var bit = (byte)(nr % 8);
        var offset = (byte)(nr >> 3);
        var mask = 1;
        if (bit > 0u)
        {
            do
            {
                bit--;
                mask <<= 1;
            } while (bit > 0u);
        }

        var target = (sbyte*)(offset + xconf);
        *target = (sbyte)(~mask & *target);
    }

    /// <summary>
    /// Sets bit nr by ORing the mask into the byte awv would test.
    /// </summary>
    internal static void awx(CObject5575_140* i, byte nr, byte* xconf)
    {
        var bit = (byte)(nr % 8);
        var offset = (byte)(nr >> 3);
        var mask = 1;
        if (bit > 0u)
        {
            do
            {
                bit--;
                mask <<= 1;
            } while (bit > 0u);
        }

        var target = (sbyte*)(offset + (nint)xconf);
        *target = (sbyte)(*(byte*)(offset + xconf) | mask);
    }

    internal static int awy(CObject5575_140* i, int nConf, int nBit)
    {
        // Groups are three bytes long from offset 4, so nConf 2 starts at offset 10. Casting nBit
        // to byte wraps values above 255.
        return awv(i, (byte)nBit, (byte*)((nint)i + nConf * 3L + 4L));
    }

    /// <summary>
    /// Writes to three-byte groups from offset 28, the same area axa reads, not the offset-4 area
    /// that awy reads; nConf 1 covers bytes 31 to 33.
    /// </summary>
    internal static void awz(CObject5575_140* i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
            awx(i, (byte)nBit, (byte*)((nint)i + nConf * 3L + 28L));
        else
            aww(i, (byte)nBit, (byte*)((nint)i + nConf * 3L + 28L));
    }

    internal static int axa(CObject5575_140* i, int nConf, int nBit)
    {
        return awv(i, (byte)nBit, (byte*)((nint)i + nConf * 3L + 28L));
    }

    /// <summary>
    /// Each setter from here on has a reader with the same fixed base: 60 for axx and axy, 65 for
    /// axz and aya.
    /// </summary>
    internal static void axx(CObject5575_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
            awx(i, (byte)nBit, (byte*)((nint)i + 60L));
        else
            aww(i, (byte)nBit, (byte*)((nint)i + 60L));
    }

    internal static int axy(CObject5575_140* i, int nBit)
    {
        return awv(i, (byte)nBit, (byte*)((nint)i + 60L));
    }

    internal static void axz(CObject5575_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
            awx(i, (byte)nBit, (byte*)((nint)i + 65L));
        else
            aww(i, (byte)nBit, (byte*)((nint)i + 65L));
    }

    internal static int aya(CObject5575_140* i, int nBit)
    {
        return awv(i, (byte)nBit, (byte*)((nint)i + 65L));
    }

    /// <summary>
    /// The base for ayb and ayc is 70; bit 16 there falls on byte 72, the first byte of the ayd and
    /// aye area.
    /// </summary>
    internal static void ayb(CObject5575_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
            awx(i, (byte)nBit, (byte*)((nint)i + 70L));
        else
            aww(i, (byte)nBit, (byte*)((nint)i + 70L));
    }

    internal static int ayc(CObject5575_140* i, int nBit)
    {
        return awv(i, (byte)nBit, (byte*)((nint)i + 70L));
    }

    /// <summary>
    /// The areas at 72 and 73 are one byte apart, so bit 8 here changes the same bit that ayg reads
    /// as bit 0.
    /// </summary>
    internal static void ayd(CObject5575_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
            awx(i, (byte)nBit, (byte*)((nint)i + 72L));
        else
            aww(i, (byte)nBit, (byte*)((nint)i + 72L));
    }

    internal static int aye(CObject5575_140* i, int nBit)
    {
        return awv(i, (byte)nBit, (byte*)((nint)i + 72L));
    }

    internal static void ayf(CObject5575_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
            awx(i, (byte)nBit, (byte*)((nint)i + 73L));
        else
            aww(i, (byte)nBit, (byte*)((nint)i + 73L));
    }

    /// <summary>
    /// Reads the area at 73 that ayf writes; the ayd bits 8 to 15 overlap it.
    /// </summary>
    internal static int ayg(CObject5575_140* i, int nBit)
    {
        return awv(i, (byte)nBit, (byte*)((nint)i + 73L));
    }
}
