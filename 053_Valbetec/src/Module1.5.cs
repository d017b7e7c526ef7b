using System;
using CMemory;

partial class Module1
{
    #region 5575-150

    internal static void bde(ref CObject5575_150 i, ref CDataManager dataMngr)
    {
        // Anzahlklappen->Anzklapzu-
        bwa(ref dataMngr, bdz(ref i, 0));	// Anzklapzu
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->KlappenAP1
        bwa(ref dataMngr, bdz(ref i, 1)); //	Key.6 '1' Anzahl Klappen + Flaggen-, Kisten-, Palettenkl. AP 1
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->AnzRKoffer
        bwa(ref dataMngr, 0);				// Anzahl Roll-/Rohrregalkoffer
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->Anzaebe
        bwa(ref dataMngr, bdz(ref i, 6));	// Key.6 '1' Anzahl abzubehmende Klappen/Kisten
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->AnzKlapKist
        bwa(ref dataMngr, bdz(ref i, 7));     //	Key.6 '1' Allgemeiner Wert für Klappen / Kisten vom Tib
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->Anzkistaebe
        bwa(ref dataMngr, bdz(ref i, 8));    //	Key.6 '1' Anzahl abzubehmende Kisten
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->ladungen
        bwa(ref dataMngr, bdz(ref i, 9));    //	Key.6 '1' Anzahl Ladungen
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->nofachwand
        bwa(ref dataMngr, bdz(ref i, 10));	// Key.2 '1' Nicht-Fach-Trennwand vorhanden
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->nofach3wand
        bwa(ref dataMngr, bdz(ref i, 11));	// Key.2 '1' Mittelwand 1,35m
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->Flaggenklapp
        bwa(ref dataMngr, bdz(ref i, 16));	// Key.5 '1'  Anzahl Flaggenklappen
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->iklappen
        bwa(ref dataMngr, bdz(ref i, 4));	// Flagge - Kippentiefklappen Anzahl
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->ioklappen
        bwa(ref dataMngr, bdz(ref i, 5));	// Flagge - Flagkippklappen Anzahl
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->Kartklapp
        bwa(ref dataMngr, bdz(ref i, 15));	// Flagge - Wechselkl
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletten2
        bwa(ref dataMngr, bdz(ref i, 12));	// DEx. '1' Anzahl Pals auf 1. "Pal quer" Rampenseite
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletten2
        bwa(ref dataMngr, bdz(ref i, 13));	// DEx. '1' Anzahl Pals auf 2. "Pal quer" Rampenseitee
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletteneben
        bwa(ref dataMngr, 0);				// unbenutzt 
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->inoffen
        bwa(ref dataMngr, bdz(ref i, 2));	// Anzahl Flaggen-, Kisten-,Palettenkl. AP 2
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->ireserve
        byte nNiederhalter = bdz(ref i, 3);	// Flagge Anzahl Niederhalter 
        bool bSpanngurte = (bdz(ref i, 14) != 0) && bdp(ref i, i.anlage);  // Key.4 '1' Flagge Anzahl Spanngurtpaare -> und Flaggenanhänger
        if ((nNiederhalter != 0) || bSpanngurte)
        {
            bwa(ref dataMngr, 1);
        }
        else
        {
            bwa(ref dataMngr, 0);
        }
        bvs(ref dataMngr, 1);

        // Anzahlklappen->x40ft
        bwa(ref dataMngr, 0);
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletten20ft
        bwa(ref dataMngr, bdz(ref i, 6));	// Key.6 '1' Anzahl abzubehmende Klappen/Kisten
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletten40ft
        bwa(ref dataMngr, bdz(ref i, 7));	// Key.6 '1' Allgemeiner Wert für Klappen / Kisten vom Tib
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->fwagen
        bwa(ref dataMngr, 0);
        bvs(ref dataMngr, 1);

        // Anzahlklappen->fset
        bwa(ref dataMngr, bdz(ref i, 10));	// Key.2 '1' Nicht-Fach-Trennwand vorhanden
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->fset3
        bwa(ref dataMngr, bdz(ref i, 11));	// Key.2 '1' Mittelwand 1,35m
        bvs(ref dataMngr, 1);				// nxconvert

        // Anzahlklappen->fklappen
        bwa(ref dataMngr, bdz(ref i, 16));	// Key.5 '1'  Anzahl Flaggenklappen
        bvs(ref dataMngr, 1);				// nxconvert
    }

    internal static void bdf(ref CObject5575_150 i, ref CDataManager dataMngr)
    {
        bdh(ref i, i.anlage);

        int x;
        x = bbg(ref i, 6, 5);
        int nChoice;

        uint nD = 2;
        do
        {
            if (i.Pruefungen31 != 0)
            {
                nChoice = (x == 0 ? 1 : 0);
                bwa(ref dataMngr, nChoice);
            }
            bvs(ref dataMngr, 1);

            if (i.Pruefungen31 != 0)
            {
                bwa(ref dataMngr, x);
            }
            bvs(ref dataMngr, 1);

        nD--;
        } while (nD > 0);

        nD= 2;
        do
        {
            if (i.Pruefungen32 != 0)
            {
                nChoice = (x == 0 ? 1 : 0);
                bwa(ref dataMngr, nChoice);
            }
            bvs(ref dataMngr, 1);

            if (i.Pruefungen32 != 0)
            {
                bwa(ref dataMngr, x);
            }
            bvs(ref dataMngr, 1);

        nD--;
        } while (nD > 0);

        x = bbg(ref i, 5, 5);

        nD = 2;
        do
        {
            if (i.Pruefungen33 != 0)
            {
                nChoice = (x == 0 ? 1 : 0);
                bwa(ref dataMngr, nChoice);
            }
            bvs(ref dataMngr, 1);

            if (i.Pruefungen33 != 0)
            {
                bwa(ref dataMngr, x);
            }
            bvs(ref dataMngr, 1);

        nD--;
        } while (nD > 0);

        nD = 2;
        do
        {
            if (i.Pruefungen34 != 0)
            {
                nChoice = (x == 0 ? 1 : 0);
                bwa(ref dataMngr, nChoice);
            }
            bvs(ref dataMngr, 1);

            if (i.Pruefungen34 != 0)
            {
                bwa(ref dataMngr, x);
            }
            bvs(ref dataMngr, 1);

        nD--;
        } while (nD > 0);
    }

    internal static void bdg(ref CObject5575_150 i, ref CDataManager dataMngr)
    {
        bdh(ref i, i.anlage);

        bwa(ref dataMngr, i.Pruefungen31);
        bvs(ref dataMngr, 1);
        bwa(ref dataMngr, i.Pruefungen33);
        bvs(ref dataMngr, 1);					// Leerschritt
        bwa(ref dataMngr, i.Pruefungen35);
        bvs(ref dataMngr, 1);					// Leerschritt
        bvs(ref dataMngr, 3);					// Leerschritt
        bwa(ref dataMngr, i.Pruefungen31);
        bvs(ref dataMngr, 1);
        bwa(ref dataMngr, i.Pruefungen33);
        bvs(ref dataMngr, 1);					// Leerschritt
        bwa(ref dataMngr, i.Pruefungen35);
        bvs(ref dataMngr, 1);					// Leerschritt
        bvs(ref dataMngr, 5);					// Leerschritt
        bwa(ref dataMngr, i.Pruefungen39);
        bvs(ref dataMngr, 1);
        bwa(ref dataMngr, i.Pruefungen33);
        bvs(ref dataMngr, 1);					// Leerschritt
        bwa(ref dataMngr, i.Pruefungen35);
        bvs(ref dataMngr, 1);					// Leerschritt
        bwa(ref dataMngr, i.Pruefungen36);
        bvs(ref dataMngr, 1);					// Leerschritt
    }

    internal static bool bdi(ref CObject5575_150 i, int anlage)
    {
        int nTemp;
        nTemp = anlage / 10;

        return ((nTemp >= 1) && (nTemp <= 11)
            && ((nTemp != 1) || ((anlage - nTemp * 10) != 9)));
    }

    internal static bool bdj(ref CObject5575_150 i, int anlage)
    {
        int nTemp;
        nTemp = anlage / 10;

        return (((nTemp == 3) && ((anlage - nTemp * 10) != 5))
            || (nTemp == 4)
            || (nTemp == 10));
    }

    internal static bool bdk(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;           

        return (((nTemp == 2) || (nTemp == 11) || (nTEX != 0)) 
            && ((nTemp != 3) || (nTEX != 5)));
    }

    internal static bool bdl(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((((nTEX % 2) == 0) && (nTEX != 0)) 
            || ((nTemp == 1) && (nTEX == 9)) 
            || ((nTemp == 11) && (nTEX == 9)));
    }

    internal static bool bdm(ref CObject5575_150 i, int anlage)
    {
        int nTemp;
        nTemp = anlage / 10;

        return ((nTemp == 7) || (nTemp == 8) || (nTemp == 11)
            || ((nTemp == 1) && (anlage-nTemp*10==9)));
    }

    internal static bool bdn(ref CObject5575_150 i, int anlage)
    {
        return (anlage == 20);
    }

    internal static bool bdo(ref CObject5575_150 i, int anlage)
    {
        return mitZP(anlage, i.paletten20ft);
    }

    internal static bool bdp(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTEX == 3) || (nTEX == 4) 
            || ((nTemp == 1) && ( (nTEX == 7) || (nTEX == 8))));
    }

    internal static bool bdq(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 3) || (nTemp == 7)
            || ((nTemp == 1) && (nTEX >= 5)));
    }

    internal static bool bdr(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 3) && (nTEX != 5) || (nTemp == 4));
    }

    internal static bool bds(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return (((nTemp == 1) && ((nTEX >= 5) && (nTEX != 9))) 
            || (nTemp == 2) 
            || ((nTemp == 3) && ((nTEX >= 1) && (nTEX != 5))) 
            || ((nTemp == 4) && ((nTEX >= 1) && (nTEX < 5))) 
            || (nTemp == 7) 
            || (nTemp == 8));
    }

    internal static bool bdt(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 2) || ((nTemp == 4) && ((nTEX >= 1) && (nTEX < 5))) 
            || (nTemp == 8));
    }

    internal static bool bdu(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 11) && ((nTEX == 0) || (nTEX == 3)));
    }

    internal static bool bdv(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return (((nTemp == 1) && ((nTEX == 6) || (nTEX == 8))) 
            || ((nTemp == 7) && (nTEX == 2)) 
            || ((nTemp == 8) && (nTEX == 2)) 
            || ((nTemp == 11) && ((nTEX == 1) || (nTEX == 2) || (nTEX == 4))));
    }

    internal static bool bdw(ref CObject5575_150 i, int anlage)
    {
        return ( (anlage == 45) || ((anlage / 10 == 11)  && ((anlage - 110) == 9)));
    }

    internal static bool bdx(ref CObject5575_150 i, int anlage)
    {
        return ( bds(ref i, anlage) && (!bdq(ref i, anlage) || bdj(ref i, anlage)));
    }

    internal static bool bdy(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ( (((nTemp == 1) || (nTemp == 11)) 
            && (nTEX == 9)));
    }

    internal static byte bdz(ref CObject5575_150 i, byte nIndex)
    {
        // auf Boolean-Wert prüfen.

        switch (nIndex)
        {
            case 0:
                if ((bdi(ref i, i.anlage) && (bbb(ref i, 2, out i.nKlapzu) != 0)))
                {
                    return 1;
                }
                break;
            case 1:
                if ((bdj(ref i, i.anlage) && (bbb(ref i, 2, out i.klappen) != 0)))
                {
                    return 1;
                }
                break;
            case 5:
                if ((bdj(ref i, i.anlage) && (bbb(ref i, 1, out i.klappen) != 0)))
                {
                    return 1;
                }
                break;
            case 2:
                if ((bdk(ref i, i.anlage) && (bbb(ref i, 1, out i.oklappen) != 0)))
                {
                    return 1;
                }
                break;
            case 3:
                if ((bdk(ref i, i.anlage) && (bbb(ref i, 2, out i.oklappen) != 0)))
                {
                    return 1;
                }
                break;
            case 14:
                if (bdp(ref i, i.anlage) || (bbb(ref i, 11, out i.axaufs) != 0))
                {
                    return 1;
                }
                break;
            case 10:
                if ((bdi(ref i, i.anlage) && (bbb(ref i, 3, out i.nKlapzu) != 0)))
                {
                    return 1;
                }
                break;
            case 11:
                if (bdj(ref i, i.anlage) 
                    && (bbb(ref i, 3, out i.klappen) != 0))
                {
                    return 1;
                }
                if (bdm(ref i, i.anlage) 
                    && (bbb(ref i, 3, out i.oklappen) != 0))
                {
                    return 1;
                }
                break;
            case 6:
                if ((bdi(ref i, i.anlage)))
                {
                    return 1;
                }
                break;
            case 7:
                if (((bdj(ref i, i.anlage))
                    || ( bdm(ref i, i.anlage) && (!bdu(ref i, i.anlage)))))
                {
                    return 1;
                }
                break;
            case 8:
                if ((bdp(ref i, i.anlage)))
                {
                    return 1;
                }
                break;
            case 4:
                if ((bdi(ref i, i.anlage) && (bbb(ref i, 1, out i.nKlapzu) != 0)))
                {
                    return 1;
                }
                break;
            case 9:
                if ((bdk(ref i, i.anlage) && (bbb(ref i, 5, out i.oklappen) != 0)))
                {
                    return 1;
                }
                break;
        }

        return 0;
    }

    internal static bool bea(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return (((nTemp == 3) && (nTEX == 0)) || (nTemp == 4) 
            || ((nTemp == 10) && (nTEX == 0)));

    }

    internal static bool beb(ref CObject5575_150 i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 11) || (nTemp == 1 && nTEX == 9));
    }

    internal static bool bec(ref CObject5575_150 i, int anlage)
    {
        return ((((bbg(ref i, 4, 3) != 0) || (bbg(ref i, 4, 20) != 0)
            || ((bbg(ref i, 6, 3) != 0) && bds(ref i, anlage)))
            && (bbg(ref i, 3, 0) == 0)));
    }

    internal static bool bed(ref CObject5575_150 i, int anlage)
    {
        return (((bbg(ref i, 6, 3) != 0) && (bbg(ref i, 6, 2) != 0)) 
            && (bbg(ref i, 6, 11) == 0) && (bbg(ref i, 3, 0) == 0));
    }

    internal static bool bee(ref CObject5575_150 i, int anlage)
    {
        return (((bbg(ref i, 5, 3) != 0) && ((bbg(ref i, 6, 2) != 0) 
                || (bbg(ref i, 5, 2) != 0))) 
                && (bbg(ref i, 5, 11) == 0) && (bbg(ref i, 3, 0) == 0));
    }

    internal static bool bef(ref CObject5575_150 i, int anlage)
    {
        return ((bbg(ref i, 6, 3) != 0) && (bbg(ref i, 6, 11) == 0) 
            && (bbg(ref i, 3, 0) == 0));
    }

    internal static bool beg(ref CObject5575_150 i, int anlage)
    {
        return ((bbg(ref i, 5, 3) != 0) && (bbg(ref i, 5, 11) == 0) 
            && (bbg(ref i, 3, 0) == 0));
    }

    #endregion

    #region 5575-170

    internal static int bfl(ref CObject5575_170 i, byte nr, byte[] xconf)
    {
        int ci, cj, val, erg;

        ci = nr % 8;

        cj = nr >> 3;

        val = 1;

        while (ci-- > 0)
        {
            val <<= 1;
        }

        erg = 0;

        if ((xconf[cj] & val) == val)
        {
            erg = 1;
        }
        return erg;
    }

    internal static void bfm(ref CObject5575_170 i, byte nr, byte[] xconf)
    {
        int ci, cj, val;

        ci = nr % 8;

        cj = nr >> 3;

        val = 1;

        while (ci-- > 0)
        {
            val <<= 1;
        }

        xconf[cj] &= (byte)~(val);
    }

    internal static void bfn(ref CObject5575_170 i, byte nr, byte[] xconf)
    {
        int ci, cj, val;

        ci = nr % 8;

        cj = nr >> 3;

        val = 1;

        while (ci-- > 0)
        {
            val <<= 1;
        }

        xconf[cj] |= (byte)(val);
    }

    internal static int bfo(ref CObject5575_170 i, int nConf, int nBit)
    {
        return bfl(ref i, (byte)nBit, i.aVorgaben[nConf].Q);
    }

    internal static void bfp(ref CObject5575_170 i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(ref i, (byte)nBit, i.aVorgaben[nConf].sQ);
            return;
        }
        bfm(ref i, (byte)nBit, i.aVorgaben[nConf].sQ);
    }

    internal static int bfq(ref CObject5575_170 i, int nConf, int nBit)
    {
        return bfl(ref i, (byte)nBit, i.aVorgaben[nConf].sQ);
    }

    internal static void bgr(ref CObject5575_170 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(ref i, (byte)nBit, i.mQ1);
            return;
        }
        bfm(ref i, (byte)nBit, i.mQ1);
    }

    internal static int bgs(ref CObject5575_170 i, int nBit)
    {
        return bfl(ref i, (byte)nBit, i.mQ1);
    }

    internal static void bgt(ref CObject5575_170 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(ref i, (byte)nBit, i.mQ2);
            return;
        }
        bfm(ref i, (byte)nBit, i.mQ2);
    }

    internal static int bgu(ref CObject5575_170 i, int nBit)
    {
        return bfl(ref i, (byte)nBit, i.mQ2);
    }

    internal static void bgv(ref CObject5575_170 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(ref i, (byte)nBit, i.mSICH);
            return;
        }
        bfm(ref i, (byte)nBit, i.mSICH);
    }

    internal static int bgw(ref CObject5575_170 i, int nBit)
    {
        return bfl(ref i, (byte)nBit, i.mSICH);
    }

    internal static void bgx(ref CObject5575_170 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(ref i, (byte)nBit, i.mZMQ);
            return;
        }
        bfm(ref i, (byte)nBit, i.mZMQ);
    }

    internal static int bgy(ref CObject5575_170 i, int nBit)
    {
        return bfl(ref i, (byte)nBit, i.mZMQ);
    }

    internal static void bgz(ref CObject5575_170 i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(ref i, (byte)nBit, i.mvd);
            return;
        }
        bfm(ref i, (byte)nBit, i.mvd);
    }

    internal static int bha(ref CObject5575_170 i, int nBit)
    {
        return bfl(ref i, (byte)nBit, i.mvd);
    }

    #endregion
}
