/*
 * Turns the anlage code and flag fields of a CObject5575_150 into 0/1 values that are passed in a
 * fixed order to bwa, with bvs calls between them, and gives bit get and set helpers for the byte
 * arrays of a CObject5575_170. Most 5575-150 predicates split anlage into tens (anlage / 10) and a
 * units digit and test ranges of those. bdz combines these predicates with IsBitSet on the klappen
 * fields to give a value per index, and bde passes those values on. bdf and bdg call bdh first and
 * then pass on Pruefungen fields. Every 5575-170 accessor goes through bfl, bfm and bfn, which
 * find a bit as byte nr >> 3, bit nr % 8.
 */
using System;

unsafe partial class Module1
{
    #region 5575-150

    /// <summary>
    /// Passes 25 values to bwa in a fixed order, each followed by bvs(dataMngr, 1), so a value's
    /// position in the sequence matches the field named in the arrow comment above it. Most values
    /// come from bdz and are 0 or 1, and the constant 0 entries keep their places in the order.
    /// </summary>
    internal static void bde(CObject5575_150* i, CDataManager* dataMngr)
    {
        // Anzahlklappen->Anzklapzu-
        bwa(dataMngr, bdz(i, 0));	// Anzklapzu
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->KlappenAP1
        bwa(dataMngr, bdz(i, 1)); //	Key.6 '1' Anzahl Klappen + Flaggen-, Kisten-, Palettenkl. AP 1
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->AnzRKoffer
        bwa(dataMngr, 0);				// Anzahl Roll-/Rohrregalkoffer
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->Anzaebe
        bwa(dataMngr, bdz(i, 6));	// Key.6 '1' Anzahl abzubehmende Klappen/Kisten
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->AnzKlapKist
        bwa(dataMngr, bdz(i, 7));     //	Key.6 '1' Allgemeiner Wert für Klappen / Kisten vom Tib
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->Anzkistaebe
        bwa(dataMngr, bdz(i, 8));    //	Key.6 '1' Anzahl abzubehmende Kisten
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->ladungen
        bwa(dataMngr, bdz(i, 9));    //	Key.6 '1' Anzahl Ladungen
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->nofachwand
        bwa(dataMngr, bdz(i, 10));	// Key.2 '1' Nicht-Fach-Trennwand vorhanden
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->nofach3wand
        bwa(dataMngr, bdz(i, 11));	// Key.2 '1' Mittelwand 1,35m
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->Flaggenklapp
        bwa(dataMngr, bdz(i, 16));	// Key.5 '1'  Anzahl Flaggenklappen
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->iklappen
        bwa(dataMngr, bdz(i, 4));	// Flagge - Kippentiefklappen Anzahl
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->ioklappen
        bwa(dataMngr, bdz(i, 5));	// Flagge - Flagkippklappen Anzahl
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->Kartklapp
        bwa(dataMngr, bdz(i, 15));	// Flagge - Wechselkl
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletten2
        bwa(dataMngr, bdz(i, 12));	// DEx. '1' Anzahl Pals auf 1. "Pal quer" Rampenseite
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletten2
        bwa(dataMngr, bdz(i, 13));	// DEx. '1' Anzahl Pals auf 2. "Pal quer" Rampenseitee
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletteneben
        bwa(dataMngr, 0);				// unbenutzt 
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->inoffen
        bwa(dataMngr, bdz(i, 2));	// Anzahl Flaggen-, Kisten-,Palettenkl. AP 2
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->ireserve
        byte nNiederhalter = bdz(i, 3);	// Flagge Anzahl Niederhalter 
        // bdz(i, 14) is 1 whenever bdp holds, so this conjunction equals bdp(i, i->anlage) alone.
        // ireserve becomes 1 if it holds or if index 3 (bdk plus oklappen bit 2) is set.
        bool bSpanngurte = (bdz(i, 14) != 0) && bdp(i, i->anlage);  // Key.4 '1' Flagge Anzahl Spanngurtpaare -> und Flaggenanhänger
        if ((nNiederhalter != 0) || bSpanngurte)
        {
            bwa(dataMngr, 1);
        }
        else
        {
            bwa(dataMngr, 0);
        }
        bvs(dataMngr, 1);

        // Anzahlklappen->x40ft
        bwa(dataMngr, 0);
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletten20ft
        bwa(dataMngr, bdz(i, 6));	// Key.6 '1' Anzahl abzubehmende Klappen/Kisten
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->paletten40ft
        bwa(dataMngr, bdz(i, 7));	// Key.6 '1' Allgemeiner Wert für Klappen / Kisten vom Tib
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->fwagen
        bwa(dataMngr, 0);
        bvs(dataMngr, 1);

        // Anzahlklappen->fset
        bwa(dataMngr, bdz(i, 10));	// Key.2 '1' Nicht-Fach-Trennwand vorhanden
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->fset3
        bwa(dataMngr, bdz(i, 11));	// Key.2 '1' Mittelwand 1,35m
        bvs(dataMngr, 1);				// nxconvert

        // Anzahlklappen->fklappen
        bwa(dataMngr, bdz(i, 16));	// Key.5 '1'  Anzahl Flaggenklappen
        bvs(dataMngr, 1);				// nxconvert
    }

    /// <summary>
    /// After bdh, handles Pruefungen31 to 34 in turn, giving each four bvs steps in two rounds.
    /// Within a round, bwa gets the complement of x and then x itself, but only while the field is
    /// nonzero. A zero field still advances bvs four times. Config bit (6, 5) drives 31 and 32, and
    /// bit (5, 5) drives 33 and 34.
    /// </summary>
    internal static void bdf(CObject5575_150* i, CDataManager* dataMngr)
    {
        bdh(i, i->anlage);

        int x;
        x = IsConfigBitSet(i, 6, 5);
        int nChoice;

        // nD counts down from 2, so each do-while body runs exactly twice.
        uint nD = 2;
        do
        {
            if (i->Pruefungen31 != 0)
            {
                // Example: x = 0 gives nChoice 1 followed by x 0; x = 1 gives 0 followed by 1.
                nChoice = (x == 0 ? 1 : 0);
                bwa(dataMngr, nChoice);
            }
            bvs(dataMngr, 1);

            if (i->Pruefungen31 != 0)
            {
                bwa(dataMngr, x);
            }
            bvs(dataMngr, 1);

        nD--;
        } while (nD > 0);

        nD= 2;
        do
        {
            if (i->Pruefungen32 != 0)
            {
                nChoice = (x == 0 ? 1 : 0);
                bwa(dataMngr, nChoice);
            }
            bvs(dataMngr, 1);

            if (i->Pruefungen32 != 0)
            {
                bwa(dataMngr, x);
            }
            bvs(dataMngr, 1);

        nD--;
        } while (nD > 0);

        // x is reloaded here, so the blocks for 33 and 34 below use bit (5, 5).
        x = IsConfigBitSet(i, 5, 5);

        nD = 2;
        do
        {
            if (i->Pruefungen33 != 0)
            {
                nChoice = (x == 0 ? 1 : 0);
                bwa(dataMngr, nChoice);
            }
            bvs(dataMngr, 1);

            if (i->Pruefungen33 != 0)
            {
                bwa(dataMngr, x);
            }
            bvs(dataMngr, 1);

        nD--;
        } while (nD > 0);

        nD = 2;
        do
        {
            if (i->Pruefungen34 != 0)
            {
                nChoice = (x == 0 ? 1 : 0);
                bwa(dataMngr, nChoice);
            }
            bvs(dataMngr, 1);

            if (i->Pruefungen34 != 0)
            {
                bwa(dataMngr, x);
            }
            bvs(dataMngr, 1);

        nD--;
        } while (nD > 0);
    }

    /// <summary>
    /// After bdh, passes Pruefungen fields to bwa in three groups, each value followed by one bvs
    /// step: 31, 33, 35; then 31, 33, 35 again; then 39, 33, 35, 36. The extra bvs calls of 3 and 5
    /// sit between the groups with no bwa call.
    /// </summary>
    internal static void bdg(CObject5575_150* i, CDataManager* dataMngr)
    {
        bdh(i, i->anlage);

        bwa(dataMngr, i->Pruefungen31);
        bvs(dataMngr, 1);
        bwa(dataMngr, i->Pruefungen33);
        bvs(dataMngr, 1);					// Leerschritt
        bwa(dataMngr, i->Pruefungen35);
        bvs(dataMngr, 1);					// Leerschritt
        bvs(dataMngr, 3);					// Leerschritt
        bwa(dataMngr, i->Pruefungen31);
        bvs(dataMngr, 1);
        bwa(dataMngr, i->Pruefungen33);
        bvs(dataMngr, 1);					// Leerschritt
        bwa(dataMngr, i->Pruefungen35);
        bvs(dataMngr, 1);					// Leerschritt
        bvs(dataMngr, 5);					// Leerschritt
        bwa(dataMngr, i->Pruefungen39);
        bvs(dataMngr, 1);
        bwa(dataMngr, i->Pruefungen33);
        bvs(dataMngr, 1);					// Leerschritt
        bwa(dataMngr, i->Pruefungen35);
        bvs(dataMngr, 1);					// Leerschritt
        bwa(dataMngr, i->Pruefungen36);
        bvs(dataMngr, 1);					// Leerschritt
    }

    /// <summary>
    /// anlage is split into tens nTemp and a units digit. The result is true for nTemp 1 to 11
    /// except anlage 19. Example: 25 gives 2 and 5, so true; 19 fails the second clause; 120 gives
    /// 12, so false.
    /// </summary>
    internal static bool bdi(CObject5575_150* i, int anlage)
    {
        int nTemp;
        nTemp = anlage / 10;

        return ((nTemp >= 1) && (nTemp <= 11)
            && ((nTemp != 1) || ((anlage - nTemp * 10) != 9)));
    }

    /// <summary>
    /// True for 30 to 34, 36 to 39, 40 to 49 and 100 to 109; 35 is the only excluded anlage in the
    /// thirties.
    /// </summary>
    internal static bool bdj(CObject5575_150* i, int anlage)
    {
        int nTemp;
        nTemp = anlage / 10;

        return (((nTemp == 3) && ((anlage - nTemp * 10) != 5))
            || (nTemp == 4)
            || (nTemp == 10));
    }

    /// <summary>
    /// True when the tens are 2 or 11 or the units digit is nonzero, but never for 35. Example: 30
    /// is false, 31 true, 110 true.
    /// </summary>
    internal static bool bdk(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;           

        return (((nTemp == 2) || (nTemp == 11) || (nTEX != 0)) 
            && ((nTemp != 3) || (nTEX != 5)));
    }

    /// <summary>
    /// True for units digits 2, 4, 6 or 8 in any decade, plus 19 and 119. A units digit of 0 never
    /// counts, though it is even.
    /// </summary>
    internal static bool bdl(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((((nTEX % 2) == 0) && (nTEX != 0)) 
            || ((nTemp == 1) && (nTEX == 9)) 
            || ((nTemp == 11) && (nTEX == 9)));
    }

    /// <summary>
    /// True for 70 to 89, 110 to 119 and 19.
    /// </summary>
    internal static bool bdm(CObject5575_150* i, int anlage)
    {
        int nTemp;
        nTemp = anlage / 10;

        return ((nTemp == 7) || (nTemp == 8) || (nTemp == 11)
            || ((nTemp == 1) && (anlage-nTemp*10==9)));
    }

    internal static bool bdn(CObject5575_150* i, int anlage)
    {
        return (anlage == 20);
    }

    /// <summary>
    /// Delegates to mitZP with paletten20ft; there is no digit split here.
    /// </summary>
    internal static bool bdo(CObject5575_150* i, int anlage)
    {
        return mitZP(anlage, i->paletten20ft);
    }

    /// <summary>
    /// True for any anlage ending in 3 or 4, plus 17 and 18.
    /// </summary>
    internal static bool bdp(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTEX == 3) || (nTEX == 4) 
            || ((nTemp == 1) && ( (nTEX == 7) || (nTEX == 8))));
    }

    /// <summary>
    /// True for the thirties, the seventies and 15 to 19.
    /// </summary>
    internal static bool bdq(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 3) || (nTemp == 7)
            || ((nTemp == 1) && (nTEX >= 5)));
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this reads as (thirties except 35) or forties, which is
    /// bdj without 100 to 109.
    /// </summary>
    internal static bool bdr(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 3) && (nTEX != 5) || (nTemp == 4));
    }

    /// <summary>
    /// True for 15 to 18, 20 to 29, 31 to 39 except 35, 41 to 44, and 70 to 89. 10 to 14, 19, 30,
    /// 35, 40 and 45 to 49 drop out.
    /// </summary>
    internal static bool bds(CObject5575_150* i, int anlage)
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

    /// <summary>
    /// True for 20 to 29, 41 to 44 and 80 to 89, all of which bds also accepts.
    /// </summary>
    internal static bool bdt(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 2) || ((nTemp == 4) && ((nTEX >= 1) && (nTEX < 5))) 
            || (nTemp == 8));
    }

    /// <summary>
    /// True only for 110 and 113.
    /// </summary>
    internal static bool bdu(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 11) && ((nTEX == 0) || (nTEX == 3)));
    }

    /// <summary>
    /// True only for 16, 18, 72, 82, 111, 112 and 114.
    /// </summary>
    internal static bool bdv(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return (((nTemp == 1) && ((nTEX == 6) || (nTEX == 8))) 
            || ((nTemp == 7) && (nTEX == 2)) 
            || ((nTemp == 8) && (nTEX == 2)) 
            || ((nTemp == 11) && ((nTEX == 1) || (nTEX == 2) || (nTEX == 4))));
    }

    /// <summary>
    /// The second clause needs tens of 11 and anlage minus 110 equal to 9, so the result is true
    /// only for 45 and 119.
    /// </summary>
    internal static bool bdw(CObject5575_150* i, int anlage)
    {
        return ( (anlage == 45) || ((anlage / 10 == 11)  && ((anlage - 110) == 9)));
    }

    /// <summary>
    /// Keeps the bds values that are outside bdq or inside bdj: 20 to 29, 31 to 34, 36 to 39, 41 to
    /// 44 and 80 to 89. Example: 72 is in bds and bdq but not in bdj, so the result is false; 15 to
    /// 18 drop out the same way.
    /// </summary>
    internal static bool bdx(CObject5575_150* i, int anlage)
    {
        return ( bds(i, anlage) && (!bdq(i, anlage) || bdj(i, anlage)));
    }

    /// <summary>
    /// True only for 19 and 119.
    /// </summary>
    internal static bool bdy(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ( (((nTemp == 1) || (nTemp == 11)) 
            && (nTEX == 9)));
    }

    /// <summary>
    /// Maps an index to 1 or 0. Most cases pair an anlage predicate with one bit of nKlapzu,
    /// klappen, oklappen or axaufs via IsBitSet, while 6, 7 and 8 test only anlage. An index with
    /// no case returns 0. Case 14 joins its tests with ||, so bdp alone or axaufs bit 11 is enough.
    /// </summary>
    internal static byte bdz(CObject5575_150* i, byte nIndex)
    {
        // auf Boolean-Wert prüfen.

        switch (nIndex)
        {
            case 0:
                if ((bdi(i, i->anlage) && (IsBitSet(i, 2, i->nKlapzu) != 0)))
                {
                    return 1;
                }
                break;
            case 1:
                if ((bdj(i, i->anlage) && (IsBitSet(i, 2, i->klappen) != 0)))
                {
                    return 1;
                }
                break;
            case 5:
                if ((bdj(i, i->anlage) && (IsBitSet(i, 1, i->klappen) != 0)))
                {
                    return 1;
                }
                break;
            case 2:
                if ((bdk(i, i->anlage) && (IsBitSet(i, 1, i->oklappen) != 0)))
                {
                    return 1;
                }
                break;
            case 3:
                if ((bdk(i, i->anlage) && (IsBitSet(i, 2, i->oklappen) != 0)))
                {
                    return 1;
                }
                break;
            case 14:
                if (bdp(i, i->anlage) || (IsBitSet(i, 11, i->axaufs) != 0))
                {
                    return 1;
                }
                break;
            case 10:
                if ((bdi(i, i->anlage) && (IsBitSet(i, 3, i->nKlapzu) != 0)))
                {
                    return 1;
                }
                break;
            case 11:
                if (bdj(i, i->anlage) 
                    && (IsBitSet(i, 3, i->klappen) != 0))
                {
                    return 1;
                }
                // Reached when the klappen test fails, so either predicate-and-bit pair yields 1.
                if (bdm(i, i->anlage) 
                    && (IsBitSet(i, 3, i->oklappen) != 0))
                {
                    return 1;
                }
                break;
            case 6:
                if ((bdi(i, i->anlage)))
                {
                    return 1;
                }
                break;
            // Example: 110 passes bdm but also bdu and fails bdj, so it gives 0; 111 gives 1.
            case 7:
                if (((bdj(i, i->anlage))
                    || ( bdm(i, i->anlage) && (!bdu(i, i->anlage)))))
                {
                    return 1;
                }
                break;
            case 8:
                if ((bdp(i, i->anlage)))
                {
                    return 1;
                }
                break;
            case 4:
                if ((bdi(i, i->anlage) && (IsBitSet(i, 1, i->nKlapzu) != 0)))
                {
                    return 1;
                }
                break;
            case 9:
                if ((bdk(i, i->anlage) && (IsBitSet(i, 5, i->oklappen) != 0)))
                {
                    return 1;
                }
                break;
        }

        return 0;
    }

    /// <summary>
    /// True for 30, 40 to 49 and 100.
    /// </summary>
    internal static bool bea(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return (((nTemp == 3) && (nTEX == 0)) || (nTemp == 4) 
            || ((nTemp == 10) && (nTEX == 0)));

    }

    /// <summary>
    /// True for 110 to 119 and 19.
    /// </summary>
    internal static bool beb(CObject5575_150* i, int anlage)
    {
        int nTemp, nTEX;
        nTemp = anlage / 10;
        nTEX = anlage - nTemp * 10;

        return ((nTemp == 11) || (nTemp == 1 && nTEX == 9));
    }

    /// <summary>
    /// A set config bit (3, 0) makes the result false, as in bed to beg. Otherwise bit (4, 3) or
    /// bit (4, 20) is enough, and bit (6, 3) counts only when bds holds for anlage.
    /// </summary>
    internal static bool bec(CObject5575_150* i, int anlage)
    {
        return ((((IsConfigBitSet(i, 4, 3) != 0) || (IsConfigBitSet(i, 4, 20) != 0)
            || ((IsConfigBitSet(i, 6, 3) != 0) && bds(i, anlage)))
            && (IsConfigBitSet(i, 3, 0) == 0)));
    }

    /// <summary>
    /// Needs bits (6, 3) and (6, 2) set and bits (6, 11) and (3, 0) clear.
    /// </summary>
    internal static bool bed(CObject5575_150* i, int anlage)
    {
        return (((IsConfigBitSet(i, 6, 3) != 0) && (IsConfigBitSet(i, 6, 2) != 0)) 
            && (IsConfigBitSet(i, 6, 11) == 0) && (IsConfigBitSet(i, 3, 0) == 0));
    }

    /// <summary>
    /// Needs bit (5, 3) plus either (6, 2) or (5, 2), with (5, 11) and (3, 0) clear. It brings
    /// config 6 into a config-5 test, which beg does not.
    /// </summary>
    internal static bool bee(CObject5575_150* i, int anlage)
    {
        return (((IsConfigBitSet(i, 5, 3) != 0) && ((IsConfigBitSet(i, 6, 2) != 0) 
                || (IsConfigBitSet(i, 5, 2) != 0))) 
                && (IsConfigBitSet(i, 5, 11) == 0) && (IsConfigBitSet(i, 3, 0) == 0));
    }

    /// <summary>
    /// Same as bed without the (6, 2) condition.
    /// </summary>
    internal static bool bef(CObject5575_150* i, int anlage)
    {
        return ((IsConfigBitSet(i, 6, 3) != 0) && (IsConfigBitSet(i, 6, 11) == 0) 
            && (IsConfigBitSet(i, 3, 0) == 0));
    }

    /// <summary>
    /// Same as bef with config 5 in place of config 6.
    /// </summary>
    internal static bool beg(CObject5575_150* i, int anlage)
    {
        return ((IsConfigBitSet(i, 5, 3) != 0) && (IsConfigBitSet(i, 5, 11) == 0) 
            && (IsConfigBitSet(i, 3, 0) == 0));
    }

    #endregion

    #region 5575-170

    /// <summary>
    /// Reads bit nr of xconf at byte nr &gt;&gt; 3, bit nr % 8, and builds the mask by shifting 1
    /// left ci times. Example: nr 13 gives byte 1 and mask 32. Returns 1 only when that bit is set.
    /// xconf must hold at least nr / 8 + 1 bytes.
    /// </summary>
    internal static int bfl(CObject5575_170* i, byte nr, byte* xconf)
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

    /// <summary>
    /// Clears the bit that bfl reads by ANDing with the inverted mask; the other bits of that byte
    /// keep their values.
    /// </summary>
    internal static void bfm(CObject5575_170* i, byte nr, byte* xconf)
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

    /// <summary>
    /// Sets the bit by ORing in the mask, so repeated calls leave it set.
    /// </summary>
    internal static void bfn(CObject5575_170* i, byte nr, byte* xconf)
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

    /// <summary>
    /// Reads from Q of the aVorgaben entry, while bfp and bfq use sQ. nBit is cast to byte here and
    /// in every accessor below, so values of 256 or more wrap; 260 addresses bit 4.
    /// </summary>
    internal static int bfo(CObject5575_170* i, int nConf, int nBit)
    {
        return bfl(i, (byte)nBit, i->aVorgaben[nConf].Q);
    }

    /// <summary>
    /// Any nonzero bSet sets the bit in sQ; zero clears it.
    /// </summary>
    internal static void bfp(CObject5575_170* i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(i, (byte)nBit, i->aVorgaben[nConf].sQ);
            return;
        }
        bfm(i, (byte)nBit, i->aVorgaben[nConf].sQ);
    }

    internal static int bfq(CObject5575_170* i, int nConf, int nBit)
    {
        return bfl(i, (byte)nBit, i->aVorgaben[nConf].sQ);
    }

    /// <summary>
    /// bgr writes and bgs reads mQ1; the pairs that follow do the same for mQ2, mSICH, mZMQ and
    /// mvd, with nonzero bSet meaning set.
    /// </summary>
    internal static void bgr(CObject5575_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(i, (byte)nBit, i->mQ1);
            return;
        }
        bfm(i, (byte)nBit, i->mQ1);
    }

    internal static int bgs(CObject5575_170* i, int nBit)
    {
        return bfl(i, (byte)nBit, i->mQ1);
    }

    internal static void bgt(CObject5575_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(i, (byte)nBit, i->mQ2);
            return;
        }
        bfm(i, (byte)nBit, i->mQ2);
    }

    internal static int bgu(CObject5575_170* i, int nBit)
    {
        return bfl(i, (byte)nBit, i->mQ2);
    }

    internal static void bgv(CObject5575_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(i, (byte)nBit, i->mSICH);
            return;
        }
        bfm(i, (byte)nBit, i->mSICH);
    }

    internal static int bgw(CObject5575_170* i, int nBit)
    {
        return bfl(i, (byte)nBit, i->mSICH);
    }

    internal static void bgx(CObject5575_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(i, (byte)nBit, i->mZMQ);
            return;
        }
        bfm(i, (byte)nBit, i->mZMQ);
    }

    internal static int bgy(CObject5575_170* i, int nBit)
    {
        return bfl(i, (byte)nBit, i->mZMQ);
    }

    internal static void bgz(CObject5575_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bfn(i, (byte)nBit, i->mvd);
            return;
        }
        bfm(i, (byte)nBit, i->mvd);
    }

    /// <summary>
    /// Reads from mvd, using the same byte and bit split as every other reader in this region.
    /// </summary>
    internal static int bha(CObject5575_170* i, int nBit)
    {
        return bfl(i, (byte)nBit, i->mvd);
    }

    #endregion
}
