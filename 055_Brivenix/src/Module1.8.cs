internal partial class Module1
{
    internal static bool cqy(ref CObject5579_180 i, int anlage)
    {
        int group = anlage / 10;
        int variant = anlage - group * 10;
        switch (group)
        {
            case 2:
            case 8:
                return true;
            case 4:
                return variant >= 1 && variant < 5;
            case 9:
                return variant == 5 || variant == 6;
            default:
                return false;
        }
    }

    internal static bool cqz(ref CObject5579_180 i, int anlage)
    {
        int group = anlage / 10;
        int variant = anlage - group * 10;
        if (group == 11 && (variant == 0 || variant == 3))
        {
            return true;
        }
        switch (anlage)
        {
            case 120:
            case 130:
            case 210:
                return true;
        }
        return false;
    }

    internal static bool cra(ref CObject5579_180 i, int anlage)
    {
        int group = anlage / 10;
        int variant = anlage - group * 10;
        if (group == 1)
        {
            return variant == 6 || variant == 8;
        }
        if ((group == 7 || group == 8) && variant == 2)
        {
            return true;
        }
        if (group == 11)
        {
            switch (variant)
            {
                case 1:
                case 2:
                case 4:
                    return true;
            }
        }
        return false;
    }

    internal static bool crb(ref CObject5579_180 i, int anlage)
    {
        if (anlage == 45)
        {
            return true;
        }
        int group = anlage / 10;
        int variant = anlage - group * 10;
        switch (group)
        {
            case 11:
            case 12:
            case 13:
            case 21:
                return variant == 9;
            default:
                return false;
        }
    }

    internal static bool crc(ref CObject5579_180 i, int anlage)
    {
        int group = anlage / 10;
        int variant = anlage - group * 10;
        bool result;
        switch (group)
        {
            case 1:
            case 11:
            case 12:
            case 13:
            case 21:
                if (variant == 9)
                {
                    result = true;
                    return result;
                }
                break;
        }
        result = false;
        return result;
    }

    internal static bool crd(ref CObject5579_180 i, int anlage)
    {
        return cqx(ref i, anlage) && (!cqu(ref i, anlage) || cqm(ref i, anlage));
    }

    internal static byte cre(ref CObject5579_180 i, byte nIndex)
    {
        int intClient = i.g_intClient;
        bool result;
        switch (nIndex)
        {
            case 0:
                result = cql(ref i, intClient) && cmo(ref i, 2, i.g_cArrKlingelkombinationen) != 0;
                break;
            case 1:
                result = (cqm(ref i, intClient) && cmo(ref i, 2, i.g_cArrKlingelkombinationen3) != 0)
                    || (cqn(ref i, intClient) && cmo(ref i, 2, i.g_cArrKlingelkombinationen6) != 0);
                break;
            case 5:
                result = cqm(ref i, intClient) && cmo(ref i, 1, i.g_cArrKlingelkombinationen3) != 0;
                break;
            case 2:
                result = cqo(ref i, intClient) && cmo(ref i, 1, i.g_cArrKlingelkombinationen2) != 0;
                break;
            case 3:
                result = cqo(ref i, intClient) && cmo(ref i, 2, i.g_cArrKlingelkombinationen2) != 0;
                break;
            case 14:
                result = cqt(ref i, intClient) || cmo(ref i, 11, i.g_cArrKlingelkombinationen4) != 0;
                break;
            case 10:
                result = cql(ref i, intClient) && cmo(ref i, 3, i.g_cArrKlingelkombinationen) != 0;
                break;
            case 11:
                result = (cqm(ref i, intClient) && cmo(ref i, 3, i.g_cArrKlingelkombinationen3) != 0)
                    || (cqq(ref i, intClient) && cmo(ref i, 3, i.g_cArrKlingelkombinationen2) != 0);
                break;
            case 6:
                result = cql(ref i, intClient);
                break;
            case 7:
                result = cqm(ref i, intClient) || (cqq(ref i, intClient) && !cqz(ref i, intClient));
                break;
            case 4:
                result = cql(ref i, intClient) && cmo(ref i, 1, i.g_cArrKlingelkombinationen) != 0;
                break;
            case 8:
                result = cqt(ref i, intClient) || cqn(ref i, intClient);
                break;
            case 15:
                result = cqn(ref i, intClient) && cmo(ref i, 1, i.g_cArrKlingelkombinationen6) != 0;
                break;
            case 16:
                result = cqn(ref i, intClient) && cmo(ref i, 3, i.g_cArrKlingelkombinationen6) != 0;
                break;
            case 9:
                result = cqo(ref i, intClient) && cmo(ref i, 5, i.g_cArrKlingelkombinationen2) != 0;
                break;
            case 13:
                result = cmo(ref i, 13, i.g_cArrKlingelkombinationen4) != 0;
                break;
            default:
                result = false;
                break;
        }
        return result ? (byte)1 : (byte)0;
    }

    internal static bool crf(ref CObject5579_180 i, int anlage)
    {
        return (cmt(ref i, 4, 3) != 0 || cmt(ref i, 4, 20) != 0 || cmt(ref i, 6, 3) != 0 && cqx(ref i, anlage)) && cmt(ref i, 3, 0) == 0;
    }

    internal static bool crg(ref CObject5579_180 i, int anlage)
    {
        return cmt(ref i, 6, 3) != 0 && cmt(ref i, 6, 2) != 0 && cmt(ref i, 6, 11) == 0 && cmt(ref i, 3, 0) == 0;
    }

    internal static bool crh(ref CObject5579_180 i, int anlage)
    {
        return cmt(ref i, 5, 3) != 0 && (cmt(ref i, 6, 2) != 0 || cmt(ref i, 5, 2) != 0) && cmt(ref i, 5, 11) == 0 && cmt(ref i, 3, 0) == 0;
    }

    internal static bool cri(ref CObject5579_180 i, int anlage)
    {
        return cmt(ref i, 7, 3) != 0 && (cmt(ref i, 6, 2) != 0 || cmt(ref i, 5, 2) != 0) && cmt(ref i, 5, 11) == 0 && cmt(ref i, 3, 0) == 0;
    }

    internal static bool crj(ref CObject5579_180 i, int anlage)
    {
        return cmt(ref i, 6, 3) != 0 && cmt(ref i, 6, 11) == 0 && cmt(ref i, 3, 0) == 0;
    }

    internal static bool crk(ref CObject5579_180 i, int anlage)
    {
        return cmt(ref i, 5, 3) != 0 && cmt(ref i, 5, 11) == 0 && cmt(ref i, 3, 0) == 0;
    }

    internal static bool crl(ref CObject5579_180 i, int anlage)
    {
        return cmt(ref i, 7, 3) != 0 && cmt(ref i, 7, 11) == 0 && cmt(ref i, 3, 0) == 0;
    }

    internal static void crr(ref CObject5579_190 i)
    {
        if (czi(ref i, 0) != 0)
        {
            cul(ref i, 0, 1, 0);
        }
        if (czi(ref i, 1) != 0)
        {
            cul(ref i, 0, 2, 0);
        }
        if (czi(ref i, 2) != 0)
        {
            cul(ref i, 0, 3, 0);
        }
        if (czi(ref i, 3) != 0)
        {
            cul(ref i, 0, 4, 0);
        }
        if (czi(ref i, 4) != 0)
        {
            cul(ref i, 0, 5, 0);
        }
        if (czi(ref i, 5) != 0)
        {
            cul(ref i, 0, 6, 0);
        }
        if (czi(ref i, 6) != 0)
        {
            cul(ref i, 0, 8, 0);
        }
        if (czi(ref i, 7) != 0)
        {
            cul(ref i, 0, 9, 0);
        }
        if (czi(ref i, 8) != 0)
        {
            cul(ref i, 0, 10, 0);
        }
        if (czi(ref i, 9) != 0)
        {
            cul(ref i, 0, 11, 0);
        }
        if (czi(ref i, 10) != 0)
        {
            cul(ref i, 0, 12, 0);
        }
        if (czi(ref i, 11) != 0)
        {
            cul(ref i, 0, 13, 0);
        }
        if (czi(ref i, 12) != 0 || cuh(ref i, 14, i.g_byOuttemps) != 0)
        {
            cul(ref i, 0, 15, 0);
        }
        if (czi(ref i, 13) != 0 || cuh(ref i, 14, i.g_byFav1su) != 0)
        {
            cul(ref i, 0, 16, 0);
        }
        if (czi(ref i, 14) == 0 && cuh(ref i, 16, i.g_byOuttemps) == 0 && cuh(ref i, 17, i.g_byOuttemps) == 0 && (cuh(ref i, 14, i.g_byWrdfaver) == 0 || g_intStartZeit_190 != g_intStopZeitt_190) && g_intExtKurzAdap_190 == 0)
        {
            return;
        }
        cul(ref i, 0, 17, 0);
    }

    internal static int cuh(ref CObject5579_190 i, byte nr, byte[] xconf)
    {
        byte bit = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        if (bit > 0)
        {
            do
            {
                bit--;
                mask *= 2;
            }
            while (bit > 0);
        }
        return ((xconf[index] & mask) == mask) ? 1 : 0;
    }

    internal static void cui(ref CObject5579_190 i, byte nr, byte[] xconf)
    {
        byte bit = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        if (bit > 0)
        {
            do
            {
                bit--;
                mask *= 2;
            }
            while (bit > 0);
        }
        xconf[index] = (byte)(~mask & xconf[index]);
    }

    internal static void cuj(ref CObject5579_190 i, byte nr, byte[] xconf)
    {
        byte bit = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        if (bit > 0)
        {
            do
            {
                bit--;
                mask *= 2;
            }
            while (bit > 0);
        }
        xconf[index] |= mask;
    }

    internal static int cuk(ref CObject5579_190 i, int nConf, int nBit)
    {
        return cuh(ref i, (byte)(nConf * 24 + nBit), i.g_byInit);
    }

    internal static void cul(ref CObject5579_190 i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(ref i, (byte)(nConf * 24 + nBit), i.g_byInitValues);
            return;
        }
        cui(ref i, (byte)(nConf * 24 + nBit), i.g_byInitValues);
    }

    internal static int cum(ref CObject5579_190 i, int nConf, int nBit)
    {
        return cuh(ref i, (byte)(nConf * 24 + nBit), i.g_byInitValues);
    }

    internal static void cxe(ref CObject5579_190 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(ref i, (byte)nBit, i.g_byCtlBv);
            return;
        }
        cui(ref i, (byte)nBit, i.g_byCtlBv);
    }

    internal static int cxf(ref CObject5579_190 i, int nBit)
    {
        return cuh(ref i, (byte)nBit, i.g_byCtlBv);
    }

    internal static void cxg(ref CObject5579_190 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(ref i, (byte)nBit, i.g_byCtlBv2);
            return;
        }
        cui(ref i, (byte)nBit, i.g_byCtlBv2);
    }

    internal static int cxh(ref CObject5579_190 i, int nBit)
    {
        return cuh(ref i, (byte)nBit, i.g_byCtlBv2);
    }

    internal static void cxi(ref CObject5579_190 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(ref i, (byte)nBit, i.g_byAev);
            return;
        }
        cui(ref i, (byte)nBit, i.g_byAev);
    }

    internal static int cxj(ref CObject5579_190 i, int nBit)
    {
        return cuh(ref i, (byte)nBit, i.g_byAev);
    }

    internal static void cxk(ref CObject5579_190 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(ref i, (byte)nBit, i.g_byDev);
            return;
        }
        cui(ref i, (byte)nBit, i.g_byDev);
    }

    internal static int cxl(ref CObject5579_190 i, int nBit)
    {
        return cuh(ref i, (byte)nBit, i.g_byDev);
    }

    internal static void cxm(ref CObject5579_190 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(ref i, (byte)nBit, i.g_byNev);
            return;
        }
        cui(ref i, (byte)nBit, i.g_byNev);
    }

    internal static int cxn(ref CObject5579_190 i, int nBit)
    {
        return cuh(ref i, (byte)nBit, i.g_byNev);
    }

    internal static void cxo(ref CObject5579_190 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(ref i, (byte)nBit, i.g_byKev);
            return;
        }
        cui(ref i, (byte)nBit, i.g_byKev);
    }

    internal static int cxp(ref CObject5579_190 i, int nBit)
    {
        return cuh(ref i, (byte)nBit, i.g_byKev);
    }

    internal static void cxt(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            cxe(ref i, bit, dfu(ref dataMngr));
            bit++;
        }
        while (bit <= 33);
    }

    internal static void cxu(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(ref dataMngr, cxf(ref i, bit));
            dfs(ref dataMngr, 1);
            bit++;
        }
        while (bit <= 33);
    }

    internal static void cxv(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            cxg(ref i, bit, dfu(ref dataMngr));
            bit++;
        }
        while (bit <= 31);
    }

    internal static void cxw(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(ref dataMngr, cxh(ref i, bit));
            dfs(ref dataMngr, 1);
            bit++;
        }
        while (bit <= 31);
    }

    internal static void cxx(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            cxi(ref i, bit, dfu(ref dataMngr));
            bit++;
        }
        while (bit <= 31);
    }

    internal static void cxy(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(ref dataMngr, cxj(ref i, bit));
            dfs(ref dataMngr, 1);
            bit++;
        }
        while (bit <= 31);
    }

    internal static void cxz(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            cxk(ref i, bit, dfu(ref dataMngr));
            bit++;
        }
        while (bit <= 13);
    }

    internal static void cya(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(ref dataMngr, cxl(ref i, bit));
            dfs(ref dataMngr, 1);
            bit++;
        }
        while (bit <= 13);
    }

    internal static void cyb(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            cxm(ref i, bit, dfu(ref dataMngr));
            bit++;
        }
        while (bit <= 4);
    }

    internal static void cyc(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(ref dataMngr, cxn(ref i, bit));
            dfs(ref dataMngr, 1);
            bit++;
        }
        while (bit <= 4);
    }

    internal static void cyd(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            cxo(ref i, bit, dfu(ref dataMngr));
            bit++;
        }
        while (bit <= 12);
    }

    internal static void cye(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(ref dataMngr, cxp(ref i, bit));
            dfs(ref dataMngr, 1);
            bit++;
        }
        while (bit <= 12);
    }

    internal static void cyf(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        int anyActive;
        if (cum(ref i, 6, 3) != 0 || cum(ref i, 6, 2) != 0)
        {
            anyActive = 1;
        }
        else
        {
            anyActive = 0;
        }
        dgb(ref dataMngr, anyActive);
        dfs(ref dataMngr, 1);
        int onOffActive;
        if (cum(ref i, 6, 2) != 0 && (i.g_intOnOff == 2 || i.g_intOnOff == 3))
        {
            onOffActive = 1;
        }
        else
        {
            onOffActive = 0;
        }
        dgb(ref dataMngr, onOffActive);
        dfs(ref dataMngr, 1);
        int onOffThree;
        if (cum(ref i, 6, 2) != 0 && i.g_intOnOff == 3)
        {
            onOffThree = 1;
        }
        else
        {
            onOffThree = 0;
        }
        dgb(ref dataMngr, onOffThree);
        dfs(ref dataMngr, 1);
    }

    internal static void cyg(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        dgb(ref dataMngr, czi(ref i, 0));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 1));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, 0);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 6));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 7));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 8));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 9));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 10));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 11));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 16));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 4));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 5));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 15));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 12));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 13));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, 0);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 2));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 3));
        dfs(ref dataMngr, 1);
        int solarActive;
        if (czi(ref i, 14) != 0 && cys(ref i, i.g_intClient))
        {
            solarActive = 1;
        }
        else
        {
            solarActive = 0;
        }
        dgb(ref dataMngr, solarActive);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 6));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 7));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, 0);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 10));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 11));
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, czi(ref i, 16));
        dfs(ref dataMngr, 1);
    }

    internal static void cyh(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        cyj(ref i, i.g_intClient);
        int modeBit = cum(ref i, 6, 5);
        int repeat = 2;
        do
        {
            if (i.g_intVh1g_mu1 != 0)
            {
                int inverted = (modeBit == 0) ? 1 : 0;
                dgb(ref dataMngr, inverted);
            }
            dfs(ref dataMngr, 1);
            if (i.g_intVh1g_mu1 != 0)
            {
                dgb(ref dataMngr, modeBit);
            }
            dfs(ref dataMngr, 1);
            repeat--;
        }
        while (repeat > 0);
        repeat = 2;
        do
        {
            if (i.g_intVh2g_mu1 != 0)
            {
                int inverted = (modeBit == 0) ? 1 : 0;
                dgb(ref dataMngr, inverted);
            }
            dfs(ref dataMngr, 1);
            if (i.g_intVh2g_mu1 != 0)
            {
                dgb(ref dataMngr, modeBit);
            }
            dfs(ref dataMngr, 1);
            repeat--;
        }
        while (repeat > 0);
        modeBit = cum(ref i, 5, 5);
        repeat = 2;
        do
        {
            if (i.g_intVh1g_mu2 != 0)
            {
                int inverted = (modeBit == 0) ? 1 : 0;
                dgb(ref dataMngr, inverted);
            }
            dfs(ref dataMngr, 1);
            if (i.g_intVh1g_mu2 != 0)
            {
                dgb(ref dataMngr, modeBit);
            }
            dfs(ref dataMngr, 1);
            repeat--;
        }
        while (repeat > 0);
        repeat = 2;
        do
        {
            if (i.g_intVh2g_mu2 != 0)
            {
                int inverted = (modeBit == 0) ? 1 : 0;
                dgb(ref dataMngr, inverted);
            }
            dfs(ref dataMngr, 1);
            if (i.g_intVh2g_mu2 != 0)
            {
                dgb(ref dataMngr, modeBit);
            }
            dfs(ref dataMngr, 1);
            repeat--;
        }
        while (repeat > 0);
    }

    internal static void cyi(ref CObject5579_190 i, ref CDataManager dataMngr)
    {
        cyj(ref i, i.g_intClient);
        dgb(ref dataMngr, i.g_intVh1g_mu1);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intVh1g_mu2);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intVh1g_mu1g);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intVh1g_mu2g);
        dfs(ref dataMngr, 1);
        dfs(ref dataMngr, 5);
        dgb(ref dataMngr, i.g_intVh2g_mu1);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intVh2g_mu2);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intVh2g_mu1g);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intVh2g_mu2g);
        dfs(ref dataMngr, 1);
        dfs(ref dataMngr, 5);
        dgb(ref dataMngr, i.g_avgWerte_Vorlauf_Soll);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intSolltWrdfa);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intSolltWrdfbg1);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intSolltWrdfbg2);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intSolltWrdfb);
        dfs(ref dataMngr, 1);
        dgb(ref dataMngr, i.g_intVThermAntrEin);
        dfs(ref dataMngr, 1);
        int tariffSwitch;
        if (g_intTarifUmSchaltung_190 != 0)
        {
            tariffSwitch = 1;
        }
        else
        {
            tariffSwitch = 0;
        }
        dgb(ref dataMngr, tariffSwitch);
        dfs(ref dataMngr, 1);
    }

    internal static bool cyk(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return mitHK1(anlage);
    }

    internal static bool cyl(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return mitHK2(anlage);
    }

    internal static bool cym(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return mitHK3(anlage);
    }

    internal static bool cyn(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return mitWW(anlage);
    }

    internal static bool cyo(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return mitTauscher(anlage);
    }

    internal static bool cyp(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return mitWWmitMischer(anlage);
    }

    internal static bool cyq(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return mitUmschaltVentil(anlage);
    }

    internal static bool cyr(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return mitZP(anlage);
    }

    internal static bool cys(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return mitSolarKreis(anlage);
    }

    internal static bool cyt(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return HK1regeltNurBedarf(anlage);
    }

    internal static bool cyu(ref CObject5579_190 i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(ref i, 3, 18));
        return HK1UPGlobal(anlage);
    }
}
