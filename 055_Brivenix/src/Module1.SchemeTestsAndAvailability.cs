unsafe partial class Module1
{
    /// <summary>
    /// Stores one bit in the bit field that starts 63 bytes into i. A nonzero bSet goes through bjc
    /// and zero goes through bjb, so any nonzero int counts as "set". nBit is cast to byte, which
    /// keeps only its low 8 bits: 257 reaches bjc or bjb as 1.
    /// </summary>
    internal static void bln(CObject5579_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bjc(i, (byte)nBit, (byte*)((byte*)i + 63));
            return;
        }

        bjb(i, (byte)nBit, (byte*)((byte*)i + 63));
    }


    /// <summary>
    /// Reads back the bit that bln writes, by passing the same offset 63 to bja. Its int result is
    /// written out unchanged by bmd, so callers see whatever bja returns, not a value forced to 0
    /// or 1.
    /// </summary>
    internal static int blo(CObject5579_140* i, int nBit)
    {
        var bit = (byte)nBit;
        return bja(i, bit, (byte*)((byte*)i + 63));
    }

    /// <summary>
    /// Setter for the bit field 68 bytes into i. It works like bln: a nonzero bSet goes to bjc and
    /// zero goes to bjb. It pairs with blq, and bme and bmf drive the pair for bits 1 to 31.
    /// </summary>
    internal static void blp(CObject5579_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bjc(i, (byte)nBit, (byte*)((byte*)i + 68));
            return;
        }

        bjb(i, (byte)nBit, (byte*)((byte*)i + 68));
    }


    /// <summary>
    /// Reads one bit of the field at offset 68 through bja. It is the getter matching blp.
    /// </summary>
    internal static int blq(CObject5579_140* i, int nBit)
    {
        var bit = (byte)nBit;
        return bja(i, bit, (byte*)((byte*)i + 68));
    }

    /// <summary>
    /// Setter for the field at offset 73. bmg drives it for bits 1 to 12 only, so bits above 12 are
    /// never loaded there.
    /// </summary>
    internal static void blr(CObject5579_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bjc(i, (byte)nBit, (byte*)((byte*)i + 73));
            return;
        }

        bjb(i, (byte)nBit, (byte*)((byte*)i + 73));
    }


    /// <summary>
    /// Reads one bit of the field at offset 73 through bja. It pairs with blr.
    /// </summary>
    internal static int bls(CObject5579_140* i, int nBit)
    {
        var bit = (byte)nBit;
        return bja(i, bit, (byte*)((byte*)i + 73));
    }

    /// <summary>
    /// Setter for the field at offset 75. bmi drives it for bits 1 and 2 only.
    /// </summary>
    internal static void blt(CObject5579_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bjc(i, (byte)nBit, (byte*)((byte*)i + 75));
            return;
        }

        bjb(i, (byte)nBit, (byte*)((byte*)i + 75));
    }

    /// <summary>
    /// Reads one bit of the field at offset 75 through bja. It pairs with blt.
    /// </summary>
    internal static int blu(CObject5579_140* i, int nBit)
    {
        var bit = (byte)nBit;
        return bja(i, bit, (byte*)((byte*)i + 75));
    }

    /// <summary>
    /// Setter for the field at offset 76. bmk drives it for bits 1 to 12.
    /// </summary>
    internal static void blv(CObject5579_140* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bjc(i, (byte)nBit, (byte*)((byte*)i + 76));
            return;
        }

        bjb(i, (byte)nBit, (byte*)((byte*)i + 76));
    }

    /// <summary>
    /// Reads one bit of the field at offset 76 through bja. It pairs with blv.
    /// </summary>
    internal static int blw(CObject5579_140* i, int nBit)
    {
        var bit = (byte)nBit;
        return Module1.bja(i, bit, (byte*)((byte*)i + 76));
    }
    /// <summary>
    /// Fills entries 1 to 33 of i through bll, taking one value from dfu(dataMngr) for each index.
    /// The loop stops when j reaches 34, so it makes exactly 33 calls in ascending order.
    /// </summary>
    internal static void bma(CObject5579_140* i, CDataManager* dataMngr)
    {
        for (var j = 1; j != 34; j++)
        {
            bll(i, j, dfu(dataMngr));
        }
    }

    /// <summary>
    /// Counterpart of bma that emits entries 1 to 33 from blm. Each value goes to dgb and is
    /// followed by dfs(dataMngr, 1), the pattern used for every value in this file. It visits
    /// indices in the same ascending order as bma, so entry j is handled at the same position in
    /// both methods.
    /// </summary>
    internal static void bmb(CObject5579_140* i, CDataManager* dataMngr)
    {
        for (var j = 1; j != 34; j++)
        {
            var value = blm(i, j);
            dgb(dataMngr, value);
            dfs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Loads bits 1 to 31 of the offset-63 field from successive dfu values. Because this is a
    /// do-while starting at 1, the body runs 31 times and never zero times.
    /// </summary>
    internal static void bmc(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            var value = dfu(dataMngr);
            bln(i, j, value);
            j = j + 1;
        }
        while (j <= 31);
        return;
    }

    /// <summary>
    /// Emits bits 1 to 31 of the offset-63 field, one dgb plus dfs(dataMngr, 1) each. The bit order
    /// matches bmc.
    /// </summary>
    internal static void bmd(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            var value = blo(i, j);
            dgb(dataMngr, value);
            dfs(dataMngr, 1);
            j = j + 1;
        }
        while (j <= 31);
        return;
    }

    /// <summary>
    /// Loads bits 1 to 31 of the offset-68 field from successive dfu values, in the same order that
    /// bmf emits them.
    /// </summary>
    internal static void bme(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            var value = dfu(dataMngr);
            blp(i, j, value);
            j = j + 1;
        }
        while (j <= 31);
        return;
    }

    /// <summary>
    /// Emits bits 1 to 31 of the offset-68 field through blq, one dgb plus dfs(dataMngr, 1) per
    /// bit.
    /// </summary>
    internal static void bmf(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            var value = (int)blq(i, j);
            dgb(dataMngr, value);
            dfs(dataMngr, 1);
            j = j + 1;
        }
        while (j <= 31);
        return;
    }

    /// <summary>
    /// Loads bits 1 to 12 of the offset-73 field from dfu. It makes twelve calls, matching bmh.
    /// </summary>
    internal static void bmg(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            var value = dfu(dataMngr);
            blr(i, j, value);
            j = j + 1;
        }
        while (j <= 12);
        return;
    }

    /// <summary>
    /// Emits bits 1 to 12 of the offset-73 field, twelve value/advance pairs in all.
    /// </summary>
    internal static void bmh(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            int value = bls(i, j);
            dgb(dataMngr, value);
            dfs(dataMngr, 1);
            j = j + 1;
        }
        while (j <= 12);
    }

    /// <summary>
    /// Loads only bits 1 and 2 of the offset-75 field from dfu. The loop body runs twice.
    /// </summary>
    internal static void bmi(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            var value = dfu(dataMngr);
            blt(i, j, value);
            j = j + 1;
        }
        while (j <= 2);
    }

    /// <summary>
    /// Emits bits 1 and 2 of the offset-75 field, in the order bmi loads them.
    /// </summary>
    internal static void bmj(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            var value = blu(i, j);
            dgb(dataMngr, value);
            dfs(dataMngr, 1);
            j = j + 1;
        }
        while (j <= 2);
    }

    /// <summary>
    /// Loads bits 1 to 12 of the offset-76 field from dfu.
    /// </summary>
    internal static void bmk(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            var value = dfu(dataMngr);
            blv(i, j, value);
            j = j + 1;
        }
        while (j <= 12);
    }

    /// <summary>
    /// Emits bits 1 to 12 of the offset-76 field, matching bmk.
    /// </summary>
    internal static void bml(CObject5579_140* i, CDataManager* dataMngr)
    {
        var j = 1;
        do
        {
            var value = blw(i, j);
            dgb(dataMngr, value);
            dfs(dataMngr, 1);
            j = j + 1;
        }
        while (j <= 12);
    }

    /// <summary>
    /// Emits three 0/1 flags derived from bjf(i, 6, ...) and the short stored 54 bytes into i. Each
    /// flag is followed by dfs(dataMngr, 1). The first flag is 1 when either bjf(i, 6, 3) or bjf(i,
    /// 6, 2) is nonzero.
    /// </summary>
    internal static void bmm(CObject5579_140* i, CDataManager* dataMngr)
    {
        int flag, typeFlag;
        if (bjf(i, 6, 3) == 0 && bjf(i, 6, 2) == 0)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }

        dgb(dataMngr, flag);
        dfs(dataMngr, 1);
        // The second flag needs bjf(i, 6, 2) and a short at offset 54 equal to 2 or 3. For
        // example, a value of 3 with bjf(i, 6, 2) set gives 1, while a value of 4 gives 0.
        if (bjf(i, 6, 2) != 0 && (*(short*)((byte*)i + 54) == 2 || *(short*)((byte*)i + 54) == 3))
        {
            typeFlag = 1;
        }
        else
        {
            typeFlag = 0;
        }

        dgb(dataMngr, typeFlag);
        dfs(dataMngr, 1);
        // The third flag narrows the second to the value 3 alone. Whenever the third flag is 1 the
        // second is also 1, but a value of 2 yields 1 then 0.
        if (bjf(i, 6, 2) != 0 && *(short*)((byte*)i + 54) == 3)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        dgb(dataMngr, flag);
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// Emits 25 values, each followed by dfs(dataMngr, 1). Most come from bnj. Indices 6, 7, 10, 11
    /// and 16 appear twice, and three literal zeros sit at fixed positions, so the position of each
    /// value depends on this exact sequence. Per the bnj code shown here, indices 12 and 13 fall
    /// through to its final test and always produce 0.
    /// </summary>
    internal static void bmn(CObject5579_140* i, CDataManager* dataMngr)
    {
        int flag;
        dgb(dataMngr, bnj(i, 0));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 1));
        dfs(dataMngr, 1);
        // Fixed zero in the third position. It keeps the bnj(i, 6) value in the fourth position.
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 6));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 7));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 8));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 9));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 10));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 11));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 16));
        dfs(dataMngr, 1);
        // Reads the short 52 bytes into i, the same field bnj reads. It is used only for the flag
        // written after bnj(i, 3).
        var anlage = *(short*)((byte*)i + 52);
        dgb(dataMngr, bnj(i, 4));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 5));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 15));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 12));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 13));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 2));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 3));
        dfs(dataMngr, 1);
        // bnj(i, 14) returns 1 whenever bmz is true for the offset-52 value. So while that field
        // is unchanged, this test gives the same answer as bmz(anlage) alone. Example: for 13, bmz
        // is true and the flag is 1; for 15, bmz is false and the flag is 0 whatever bnj(i, 14)
        // says.
        if (bnj(i, 14) != 0 && bmz(i, anlage))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        dgb(dataMngr, flag);
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 6));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 7));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 10));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 11));
        dfs(dataMngr, 1);
        dgb(dataMngr, bnj(i, 16));
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// Emits four blocks, each making two passes. Every pass may write an inverted state and then
    /// the state itself. The first two blocks use bjf(i, 6, 5) and are gated by the ints at offsets
    /// 80 and 84; the last two use bjf(i, 5, 5) and are gated by offsets 88 and 92. bmq is called
    /// with the offset-52 short before any of the gate ints are read.
    /// </summary>
    internal static void bmo(CObject5579_140* i, CDataManager* dataMngr)
    {
        bmq(i, *(short*)((byte*)i + 52));
        // The state is read once and reused in both passes of both blocks. A nonzero value such as
        // 2 is written as 2, and its inverted companion is written as 0.
        var state6 = bjf(i, 6, 5);
        uint count1 = 2u;
        int inverted1, inverted2, inverted3;
        do
        {
            // The gate int is re-read on each pass rather than cached. A zero gate suppresses both
            // dgb calls in the pass.
            if (*(int*)((byte*)i + 80) != 0)
            {
                if (state6 == 0)
                    inverted1 = 1;
                else
                    inverted1 = 0;
                dgb(dataMngr, inverted1);
            }
            // dfs(dataMngr, 1) runs whether or not the gate allowed a dgb call. The method
            // therefore always makes 16 dfs calls, four per block, no matter which gates are zero.
            dfs(dataMngr, 1);
            if (*(int*)((byte*)i + 80) != 0)
            {
                dgb(dataMngr, state6);
            }
            dfs(dataMngr, 1);
            count1 -= 1u;
        }
        while (count1 > 0L);
        uint count2 = 2u;
        do
        {
            if (*(int*)((byte*)i + 84) != 0)
            {
                if (state6 == 0)
                    inverted2 = 1;
                else
                    inverted2 = 0;
                dgb(dataMngr, inverted2);
            }
            dfs(dataMngr, 1);
            if (*(int*)((byte*)i + 84) != 0)
            {
                dgb(dataMngr, state6);
            }
            dfs(dataMngr, 1);
            count2 -= 1u;
        }
        while (count2 > 0L);
        // The second pair of blocks switches to bjf(i, 5, 5) as its state, read once at this
        // point.
        var state5 = bjf(i, 5, 5);
        uint count3 = 2u;
        do
        {
            if (*(int*)((byte*)i + 88) != 0)
            {
                if (state5 == 0)
                    inverted3 = 1;
                else
                    inverted3 = 0;
                dgb(dataMngr, inverted3);
            }
            dfs(dataMngr, 1);
            if (*(int*)((byte*)i + 88) != 0)
            {
                dgb(dataMngr, state5);
            }
            dfs(dataMngr, 1);
            count3 -= 1u;
        }
        while (count3 > 0L);
        uint count4 = 2u;
        do
        {
            if (*(int*)((byte*)i + 92) != 0)
            {
                int inverted4;
                if (state5 == 0)
                    inverted4 = 1;
                else
                    inverted4 = 0;
                dgb(dataMngr, inverted4);
            }
            dfs(dataMngr, 1);
            if (*(int*)((byte*)i + 92) != 0)
            {
                dgb(dataMngr, state5);
            }
            dfs(dataMngr, 1);
            count4 -= 1u;
        }
        while (count4 > 0L);
    }

    /// <summary>
    /// After calling bmq with the offset-52 short, emits 14 ints from i and one switch flag, with
    /// dfs(dataMngr, 5) between the groups. The first two groups repeat offsets 80, 88, 104 and 96
    /// in that order. The third group replaces 80 with 112 and appends 100.
    /// </summary>
    internal static void bmp(CObject5579_140* i, CDataManager* dataMngr)
    {
        bmq(i, *(short*)((byte*)i + 52));
        dgb(dataMngr, *(int*)((byte*)i + 80));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 88));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 104));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 96));
        dfs(dataMngr, 1);
        // Advances by 5 without a dgb call, once after each of the first two four-value groups.
        dfs(dataMngr, 5);
        dgb(dataMngr, *(int*)((byte*)i + 80));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 88));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 104));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 96));
        dfs(dataMngr, 1);
        dfs(dataMngr, 5);
        dgb(dataMngr, *(int*)((byte*)i + 112));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 88));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 104));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 96));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 100));
        dfs(dataMngr, 1);
        int switching;
        // The global is reduced to 0 or 1 before being emitted, so for example 7 is written as 1.
        if (g_intTarifUmSchaltung_140 == 0)
        {
            switching = 0;
        }
        else
        {
            switching = 1;
        }

        var flag = switching;
        dgb(dataMngr, flag);
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// True when anlage / 10 is between 1 and 25, that is, for anlage 10 to 259. C# integer
    /// division truncates toward zero, so 9 gives 0 and -15 gives -1, and both return false. The U1
    /// marshalling attribute makes the bool cross interop as a single byte.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bmr(CObject5579_140* i, int anlage)
    {
        int result;
        if ((anlage / 10 > 0) && (anlage / 10 <= 25))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        var flag = result;
        return (byte)flag != 0;
    }

    /// <summary>
    /// Accepts anlage values whose tens part is 3, 4, 5 or 10 with any last digit, plus exactly 60
    /// and 250. For example, 47 and 105 pass, while 61 and 251 fail.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bms(CObject5579_140* i, int anlage)
    {
        int result;
        var group = anlage / 10;
        // digit is anlage minus its truncated tens, the same as anlage % 10, so it carries the
        // sign of anlage. For -12 it is -2.
        var digit = anlage - group * 10;
        if (group == 3 || group == 4 || group == 5 || group == 10)
        {
            result = 1;
        }
        else if ((group == 6 || group == 25) && digit == 0)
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
    /// Accepts tens parts 5, 9, 12, 13 and 21 with any last digit, plus exactly 60 and 250. For
    /// example, 93 and 215 pass and 62 fails. Both this method and bms accept 50 to 59, 60 and 250.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bmt(CObject5579_140* i, int anlage)
    {
        int result;
        var group = anlage / 10;
        var digit = anlage - group * 10;
        if (group == 5 || group == 9 || group == 12 || group == 13 || group == 21)
        {
            result = 1;
        }
        else if ((group == 6 || group == 25) && digit == 0)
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
    /// False only for multiples of ten other than 20 and 110. For example, 30 and 0 give false,
    /// while 20, 110 and 31 give true.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bmu(CObject5579_140* i, int anlage)
    {
        int result;
        var tens = anlage / 10;
        var group = tens;
        if ((anlage - group * 10) == 0 && group != 11 && group != 2)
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
    /// True when the last digit is 2, 4, 6 or 8. For example, 34 gives true, 30 gives false and 35
    /// gives false. For a negative anlage the digit is negative, and -12 (digit -2) also passes.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bmv(CObject5579_140* i, int anlage)
    {
        int result;
        var digit = anlage - anlage / 10 * 10;
        if (digit != 0 && (digit % 2) == 0)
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
    /// True for anlage 70 to 99, 110 to 139 and 210 to 219, chosen by the truncated tens part.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bmw(CObject5579_140* i, int anlage)
    {
        int result;
        switch (anlage / 10)
        {
            case 7:
            case 8:
            case 9:
            case 11:
            case 12:
            case 13:
            case 21:
                {
                    result = 1;
                    break;
                }

            default:
                {
                    result = 0;
                    break;
                }
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// True only for anlage exactly 20.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bmx(CObject5579_140* i, int anlage)
    {
        int result;
        if (anlage == 20)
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
    /// Delegates entirely to mitZP, passing anlage and not using i.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bmy(CObject5579_140* i, int anlage)
    {
        return mitZP(anlage);
    }

    /// <summary>
    /// True when the last digit is 3 or 4 in any tens group, plus exactly 17 and 18. For example,
    /// 23 and 104 pass and 27 fails. A negative value such as -3 has digit -3 and does not match.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bmz(CObject5579_140* i, int anlage)
    {
        var group = anlage / 10;
        int result;
        var digit = anlage - group * 10;
        switch (digit)
        {
            case 3:
            case 4:
                {
                    result = 1;
                    break;
                }

            default:
                {
                    int match;
                    if (group == 1 && (digit == 7 || digit == 8))
                    {
                        match = 1;
                    }
                    else
                    {
                        match = 0;
                    }

                    result = match;
                    break;
                }
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// True for tens parts 3, 5, 7 and 12 with any last digit, for 15 to 19, and for 91 and 92. For
    /// example, 92 passes and 93 fails.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bna(CObject5579_140* i, int anlage)
    {
        int result;
        var group = anlage / 10;
        var digit = anlage - group * 10;
        int match;
        switch (group)
        {
            case 3:
            case 7:
            case 5:
            case 12:
                {
                    match = 1;
                    break;
                }

            default:
                {
                    if (group == 1 && digit >= 5)
                    {
                        match = 1;
                    }
                    else if (group == 9 && digit >= 1 && digit <= 2)
                    {
                        match = 1;
                    }
                    else
                    {
                        match = 0;
                    }

                    break;
                }
        }

        result = match;
        return (byte)result != 0;
    }

    /// <summary>
    /// True for anlage 30 to 59 and for exactly 60. For example, 61 fails.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnb(CObject5579_140* i, int anlage)
    {
        int result;
        var group = anlage / 10;
        switch (group)
        {
            case 3:
            case 4:
            case 5:
                {
                    result = 1;
                    break;
                }

            default:
                {
                    if (anlage == 60)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }

                    break;
                }
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// Accepts 15 to 19, 20 to 29, 31 to 39, 41 to 44, 51 and 52, and 70 to 99. For example, 30
    /// fails because group 3 needs a digit of at least 1, and 45 fails because group 4 stops below
    /// 5.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnc(CObject5579_140* i, int anlage)
    {
        int result;
        var group = anlage / 10;
        var digit = anlage - group * 10;
        int match;
        switch (group)
        {
            case 1:
                {
                    if (digit >= 5)
                    {
                        match = 1;
                    }
                    else
                    {
                        match = 0;
                    }

                    break;
                }

            default:
                {
                    if (group == 2)
                    {
                        match = 1;
                    }
                    else if (group == 3 && digit >= 1)
                    {
                        match = 1;
                    }
                    else if (group == 4 && digit >= 1 && digit < 5)
                    {
                        match = 1;
                    }
                    else if (group == 5 && digit >= 1 && digit <= 2)
                    {
                        match = 1;
                    }
                    else if (group == 7 || group == 8 || group == 9)
                    {
                        match = 1;
                    }
                    else
                    {
                        match = 0;
                    }

                    break;
                }
        }

        result = match;
        return (byte)result != 0;
    }

    /// <summary>
    /// Accepts 20 to 29, 41 to 44, 80 to 89, and 95 and 96. For example, 40 and 97 fail.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnd(CObject5579_140* i, int anlage)
    {
        int result;
        var group = anlage / 10;
        var digit = anlage - group * 10;
        switch (group)
        {
            case 2:
                {
                    result = 1;
                    break;
                }

            case 4:
                {
                    if (digit >= 1 && digit < 5)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }

                    break;
                }

            default:
                {
                    if (group == 8 || (group == 9 && (digit == 5 || digit == 6)))
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }

                    break;
                }
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// True for exactly 110, 113, 120, 130 and 210. The group-11 branch covers 110 and 113, and the
    /// switch catches the other three.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bne(CObject5579_140* i, int anlage)
    {
        int result;
        var group = anlage / 10;
        var digit = anlage - group * 10;
        if (group == 11 && (digit == 0 || digit == 3))
        {
            result = 1;
        }
        else
        {
            switch (anlage)
            {
                case 120:
                case 130:
                case 210:
                    {
                        result = 1;
                        break;
                    }

                default:
                    {
                        result = 0;
                        break;
                    }
            }
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// True for exactly 16, 18, 72, 82, 111, 112 and 114.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnf(CObject5579_140* i, int anlage)
    {
        int result;
        var group = anlage / 10;
        var digit = anlage - group * 10;
        switch (group)
        {
            case 1:
                {
                    if (digit == 6 || digit == 8)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }

                    break;
                }

            default:
                {
                    if ((group == 7 || group == 8) && digit == 2)
                    {
                        result = 1;
                    }
                    else if (group == 11 && (digit == 1 || digit == 2 || digit == 4))
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }

                    break;
                }
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// True only for anlage 45.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bng(CObject5579_140* i, int anlage)
    {
        int result;
        if (anlage == 45)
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
    /// True when the last digit is 9. Because the digit keeps the sign of anlage, -9 gives digit -9
    /// and returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnh(CObject5579_140* i, int anlage)
    {
        int result;
        if ((anlage - anlage / 10 * 10) == 9)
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
    /// Combines three tests: anlage must pass bnc, and then either fail bna or pass bms. For
    /// example, 20 passes bnc and fails bna, so it returns true. 15 passes bnc and bna but fails
    /// bms, so it returns false. 31 passes all three and returns true.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bni(CObject5579_140* i, int anlage)
    {
        int result;
        if (bnc(i, anlage) && (!bna(i, anlage) || bms(i, anlage)))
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
    /// Maps nIndex to a 0/1 answer. Most indices pair a test of the offset-52 short with a bit read
    /// by bja from one of the fields at offsets 37, 40, 43, 46 and 49. With &amp;&amp;, the bja
    /// call is skipped when the range test fails. Indices 6, 7 and 8 use range tests only, and 14
    /// is true if either its range test or its bit is. Any index not handled here, such as 12, 13
    /// or 17 and above, ends at the final test and returns 0.
    /// </summary>
    internal static byte bnj(CObject5579_140* i, byte nIndex)
    {
        // Index 0 needs anlage 10 to 259 (bmr) and bit 2 of the offset-46 field. Indices 4 and 10
        // use bits 1 and 3 of the same field under the same range.
        if (nIndex == 0)
        {
            if (bmr(i, *(short*)((byte*)i + 52)) && (bja(i, 2, (byte*)((byte*)i + 46)) != 0))
            {
                return 1;
            }

            return 0;
        }

        // Index 1 is true through either path: the bms range with bit 2 at offset 43, or the bmt
        // range with bit 2 at offset 49. Anlage 50 to 59 satisfies both range tests, so either bit
        // is enough there.
        if (nIndex == 1)
        {
            var anlage = *(short*)((byte*)i + 52);
            if (bms(i, anlage) && bja(i, 2, (byte*)((byte*)i + 43)) != 0)
            {
                return 1;
            }

            if (bmt(i, anlage) && (bja(i, 2, (byte*)((byte*)i + 49)) != 0))
            {
                return 1;
            }

            return 0;
        }

        if (nIndex == 5)
        {
            if (bms(i, *(short*)((byte*)i + 52)) && (bja(i, 1, (byte*)((byte*)i + 43)) != 0))
            {
                return 1;
            }

            return 0;
        }

        if (nIndex == 2)
        {
            if (bmu(i, *(short*)((byte*)i + 52)) && (bja(i, 1, (byte*)((byte*)i + 40)) != 0))
            {
                return 1;
            }

            return 0;
        }

        if (nIndex == 3)
        {
            if (bmu(i, *(short*)((byte*)i + 52)) && (bja(i, 2, (byte*)((byte*)i + 40)) != 0))
            {
                return 1;
            }

            return 0;
        }

        // Index 14 uses || rather than &&, so any anlage accepted by bmz, such as 13, returns 1
        // without bja being called for bit 11 at offset 37.
        if (nIndex == 14)
        {
            if (bmz(i, *(short*)((byte*)i + 52)) || (bja(i, 11, (byte*)((byte*)i + 37)) != 0))
            {
                return 1;
            }

            return 0;
        }

        if (nIndex == 10)
        {
            if (bmr(i, *(short*)((byte*)i + 52)) && (bja(i, 3, (byte*)((byte*)i + 46)) != 0))
            {
                return 1;
            }

            return 0;
        }

        if (nIndex == 11)
        {
            var anlage = *(short*)((byte*)i + 52);
            if (bms(i, anlage) && bja(i, 3, (byte*)((byte*)i + 43)) != 0)
            {
                return 1;
            }

            if (bmw(i, anlage) && (bja(i, 3, (byte*)((byte*)i + 40)) != 0))
            {
                return 1;
            }

            return 0;
        }

        // Index 6 ignores stored bits and reflects only the bmr range, so it is 1 for any anlage
        // from 10 to 259.
        if (nIndex == 6)
        {
            if (bmr(i, *(short*)((byte*)i + 52)))
            {
                return 1;
            }

            return 0;
        }

        // Index 7 is true for the bms values, or for bmw values that bne does not list. For
        // example, 70 returns 1, while 110 is in bmw but listed by bne and returns 0.
        if (nIndex == 7)
        {
            var anlage = *(short*)((byte*)i + 52);
            if (bms(i, anlage))
            {
                return 1;
            }

            if (bmw(i, anlage) && !bne(i, anlage))
            {
                return 1;
            }

            return 0;
        }

        // Index 8 ignores stored bits and is true for anlage accepted by bmz or bmt.
        if (nIndex == 8)
        {
            var anlage = *(short*)((byte*)i + 52);
            if (bmz(i, anlage))
            {
                return 1;
            }
            else
            {
                if (bmt(i, anlage))
                {
                    return 1;
                }

                return 0;
            }
        }

        if (nIndex == 4)
        {
            if (bmr(i, *(short*)((byte*)i + 52)) && bja(i, 1, (byte*)((byte*)i + 46)) != 0)
            {
                return 1;
            }

            return 0;
        }

        if (nIndex == 15)
        {
            if (bmt(i, *(short*)((byte*)i + 52)) && bja(i, 1, (byte*)((byte*)i + 49)) != 0)
            {
                return 1;
            }

            return 0;
        }

        if (nIndex == 16)
        {
            if (bmt(i, *(short*)((byte*)i + 52)) && bja(i, 3, (byte*)((byte*)i + 49)) != 0)
            {
                return 1;
            }

            return 0;
        }

        // Only index 9 can still return 1 here, and it needs bmu and bit 5 of the offset-40 field.
        // Every other index reaching this line returns 0.
        if (nIndex != 9 || !bmu(i, *(short*)((byte*)i + 52)) || !(bja(i, 5, (byte*)((byte*)i + 40)) != 0))
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// True when bjf(i, 4, 3) or bjf(i, 4, 20) is nonzero, or when bjf(i, 6, 3) is nonzero and
    /// anlage passes bnc. In every case bjf(i, 3, 0) must be zero. That last condition, the same
    /// test used in bnl to bnq, turns all of them false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnk(CObject5579_140* i, int anlage)
    {
        int result;
        if (((bjf(i, 4, 3) != 0) || (bjf(i, 4, 20) != 0) || ((bjf(i, 6, 3) != 0) && bnc(i, anlage))) && (bjf(i, 3, 0) == 0))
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
    /// Same test as bno with bjf(i, 6, 2) also required. anlage is not consulted.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnl(CObject5579_140* i, int anlage)
    {
        int result;
        if (bjf(i, 6, 3) != 0 && bjf(i, 6, 2) != 0 && bjf(i, 6, 11) == 0 && bjf(i, 3, 0) == 0)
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
    /// Requires bjf(i, 5, 3), either bjf(i, 6, 2) or bjf(i, 5, 2), and both bjf(i, 5, 11) and
    /// bjf(i, 3, 0) clear. anlage is not consulted.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnm(CObject5579_140* i, int anlage)
    {
        int result;
        if (bjf(i, 5, 3) != 0 && ((bjf(i, 6, 2) != 0) || (bjf(i, 5, 2) != 0)) && ((bjf(i, 5, 11) == 0)) && ((bjf(i, 3, 0) == 0)))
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
    /// Same shape as bnm with group 7 in place of 5 for the first and third tests. The either-of
    /// check still looks at bjf(i, 6, 2) and bjf(i, 5, 2).
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnn(CObject5579_140* i, int anlage)
    {
        int result;
        if (bjf(i, 7, 3) != 0 && ((bjf(i, 6, 2) != 0) || (bjf(i, 5, 2) != 0)) && ((bjf(i, 7, 11) == 0)) && ((bjf(i, 3, 0) == 0)))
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
    /// True when bjf(i, 6, 3) is nonzero and bjf(i, 6, 11) and bjf(i, 3, 0) are zero. bnp and bnq
    /// apply the same test to groups 5 and 7.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bno(CObject5579_140* i, int anlage)
    {
        int result;
        if (bjf(i, 6, 3) != 0 && bjf(i, 6, 11) == 0 && bjf(i, 3, 0) == 0)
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
    /// Group-5 form of the bno test.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnp(CObject5579_140* i, int anlage)
    {
        int result;
        if (bjf(i, 5, 3) != 0 && bjf(i, 5, 11) == 0 && bjf(i, 3, 0) == 0)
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
    /// Group-7 form of the bno test.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool bnq(CObject5579_140* i, int anlage)
    {
        int result;
        if (bjf(i, 7, 3) != 0 && bjf(i, 7, 11) == 0 && bjf(i, 3, 0) == 0)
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
    /// For each nonzero but(i, k) with k from 0 to 13, calls bqj(i, 0, code, 0) with a fixed code.
    /// Several codes can fire in one call, always in ascending order. Code 17 is sent unless but(i,
    /// 14) is zero and every test of the early-return condition holds.
    /// </summary>
    internal static void bnw(CObject5579_150* i)
    {
        if (but(i, 0) != 0)
        {
            bqj(i, 0, 1, 0);
        }

        if (but(i, 1) != 0)
        {
            bqj(i, 0, 2, 0);
        }

        if (but(i, 2) != 0)
        {
            bqj(i, 0, 3, 0);
        }

        if (but(i, 3) != 0)
        {
            bqj(i, 0, 4, 0);
        }

        if (but(i, 4) != 0)
        {
            bqj(i, 0, 5, 0);
        }

        if (but(i, 5) != 0)
        {
            bqj(i, 0, 6, 0);
        }

        // but(i, 6) maps to code 8, so from here each code is the index plus two.
        if (but(i, 6) != 0)
        {
            bqj(i, 0, 8, 0);
        }

        if (but(i, 7) != 0)
        {
            bqj(i, 0, 9, 0);
        }

        if (but(i, 8) != 0)
        {
            bqj(i, 0, 10, 0);
        }

        if (but(i, 9) != 0)
        {
            bqj(i, 0, 11, 0);
        }

        if (but(i, 10) != 0)
        {
            bqj(i, 0, 12, 0);
        }

        if (but(i, 11) != 0)
        {
            bqj(i, 0, 13, 0);
        }

        // Code 15 also fires when bit 14 is set in the field at offset 46. bqf reads that as byte
        // 47, mask 0x40. Code 16 does the same with the field at offset 43.
        if (but(i, 12) != 0 || bqf(i, 14, (byte*)((byte*)i + 46)) != 0)
        {
            bqj(i, 0, 15, 0);
        }

        if (but(i, 13) != 0 || bqf(i, 14, (byte*)((byte*)i + 43)) != 0)
        {
            bqj(i, 0, 16, 0);
        }

        if (but(i, 14) == 0)
        {
            var conf = (CObject5579_150*)((byte*)i + 46);
            // Returns without sending code 17 only when all of these hold: bits 16 and 17 of the
            // offset-46 field are clear (byte 48, masks 0x01 and 0x02); bit 14 of the offset-40
            // field is clear or the two globals differ; and g_intExtKurzAdap_150 is zero. The
            // CObject5579_150* cast is only turned back into a byte pointer for bqf.
            if (bqf(i, 16, (byte*)conf) == 0 && bqf(i, 17, (byte*)conf) == 0 && (bqf(i, 14, (byte*)((byte*)i + 40)) == 0 || g_intStartZeit_150 != g_intStopZeitt_150) && g_intExtKurzAdap_150 == 0)
            {
                return;
            }
        }

        // Reached when but(i, 14) is nonzero or when any of the return conditions fails.
        bqj(i, 0, 17, 0);
    }

    /// <summary>
    /// Returns 1 if bit nr of the byte array at xconf is set, counting bits from the low end of
    /// byte 0. Byte index is nr / 8 and bit index is nr % 8, so byte nr reaches at most byte 31.
    /// Example: nr = 14 gives byte 1, bit 6, mask 0x40.
    /// </summary>
    internal static int bqf(CObject5579_150* i, byte nr, byte* xconf)
    {
        byte mask;
        var bitIndex = (byte)(nr % 8);
        var byteIndex = (byte)((uint)nr >> 3);
        byte bit = 1;
        if (bitIndex > 0L)
        {
            do
            {
                // Adding 255 to a byte wraps around and acts as a decrement, so the loop shifts
                // the mask left once per bit index. For bit index 6 the mask becomes 0x40. Bit
                // index 0 skips the loop and keeps mask 1.
                bitIndex = (byte)((int)bitIndex + 255);
                bit = (byte)((uint)bit << 1);
            }
            while (bitIndex > 0);
        }

        mask = bit;
        // Masking and comparing to the single bit gives exactly 1 or 0. Other bits in the byte do
        // not affect the result.
        return ((byte)(mask & (*(byte*)(byteIndex + (byte*)xconf))) == bit) ? 1 : 0;
    }

    /// <summary>
    /// Clears bit nr in the byte array at xconf, using the same byte and mask calculation as bqf,
    /// so a bqf call with the same nr afterward returns 0. Example: nr = 9 selects byte 1 with mask
    /// 0x02, and a byte of 0xFF becomes 0xFD.
    /// </summary>
    internal static void bqg(CObject5579_150* i, byte nr, byte* xconf)
    {
        var bitIndex = (byte)(nr % 8);
        var byteIndex = (byte)((uint)nr >> 3);
        var bit = 1;
        if (bitIndex > 0L)
        {
            do
            {
                bitIndex = (byte)((int)bitIndex + 255);
                bit = (byte)((uint)bit << 1);
            }
            while (bitIndex > 0);
        }

        // Only the selected byte is rewritten, and ANDing with the inverted mask leaves its other
        // seven bits unchanged.
        var target = (byte*)((byte*)xconf + byteIndex);
        *target = (byte)(~bit & *target);
    }
}
