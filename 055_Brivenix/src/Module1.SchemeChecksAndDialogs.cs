internal partial class Module1 {
	/// <summary>
	/// Answers yes/no questions about a CObject5579_190's configuration, and handles data exchange
	/// for a day dialog, two holiday dialogs and a time dialog, plus small helpers for ranges,
	/// day/month fields and sorting. Most Ist queries first pass cum(i, 3, 18) to
	/// SetzeAnlagenFunktionsweise for the given anlage and then call a query that receives only
	/// anlage, and several queries are built from others (IstWWBedarfAnHK1, IstMitPufferSpeicher,
	/// IstWWMischerRegeltSF1direct). The dialog code reads and writes fields at fixed byte offsets
	/// of the dialog object, and exchanges each month combo before validating its day, because the
	/// day's upper bound comes from that month. In the second holiday dialog, the check handlers,
	/// DoDataExchange and OnOK share four int fields, which OnOK folds into the low four bits of a
	/// mask byte.
	/// </summary>
	private const uint BM_GETCHECK = 240u;

	/// <summary>
	/// Reads a signed 16-bit value at byte offset 60 of the object; callers widen it to int, so
	/// negative values stay negative.
	/// </summary>
	private static unsafe short AnlagenNr(CObject5579_190* i) {
		return *(short*)((byte*)i + 60);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstHK2BedarfAnHK1(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return HK2BedarfAnHK1(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstHK3BedarfAnHK1(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return HK3BedarfAnHK1(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstWWBedarfAnHK1(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return WWBedarfAnHK1(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstHK1undWWimWechsel(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return HK1undWWimWechsel(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstWWMischerRegeltSF1direct(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return WWMischerRegeltSF1direct(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstZPueberTauscherMoeglich(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return ZPueberTauscherMoeglich(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstWWAutarkWirktAufHK1(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return WWAutarkWirktAufHK1(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstWWDurchflussRegelung(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return WWDurchflussRegelung(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstWWBedarfAnHK1Wirksam(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		// IstWWBedarfAnHK1 calls SetzeAnlagenFunktionsweise again with the same arguments before
		// its own query.
		return IstWWBedarfAnHK1(i, anlage) && (!cyt(i, anlage) || cyl(i, anlage));
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstNurHK1Primaer(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return NurHK1Primaer(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstMitPSKessel(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return MitPSKessel(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstMitPufferSpeicher(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return mitPufferSpeicher(anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstUP1NurBeiExtBedarf(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return UP1NurBeiExtBedarf(anlage);
	}
	/// <summary>
	/// Maps a numeric index to an active flag returned as 1 or 0, always using the object's own
	/// number from AnlagenNr(i) instead of a parameter. Index 12, and any index above 16, falls to
	/// default and yields 0. Several cases pair a cy… test with a nonzero cuh value read at offset
	/// 41, 44, 47, 50 or 53.
	/// </summary>
	internal static unsafe byte IstIndexAktiv(CObject5579_190* i, byte nIndex) {
		bool aktiv;
		switch (nIndex) {
		case 0:
			aktiv = cyk(i, AnlagenNr(i)) && cuh(i, 2, (byte*)i + 50) != 0;
			break;
		case 1:
			// && binds tighter than ||, so this is (cyl and cuh at 47) or (cym and cuh at 53).
			aktiv = cyl(i, AnlagenNr(i)) && cuh(i, 2, (byte*)i + 47) != 0 || cym(i, AnlagenNr(i)) && cuh(i, 2, (byte*)i + 53) != 0;
			break;
		case 2:
			aktiv = cyn(i, AnlagenNr(i)) && cuh(i, 1, (byte*)i + 44) != 0;
			break;
		case 3:
			aktiv = cyn(i, AnlagenNr(i)) && cuh(i, 2, (byte*)i + 44) != 0;
			break;
		case 4:
			aktiv = cyk(i, AnlagenNr(i)) && cuh(i, 1, (byte*)i + 50) != 0;
			break;
		case 5:
			aktiv = cyl(i, AnlagenNr(i)) && cuh(i, 1, (byte*)i + 47) != 0;
			break;
		case 6:
			aktiv = cyk(i, AnlagenNr(i));
			break;
		case 7:
			// Read as cyl || (cyp && !mixer); the mixer check is reached only when cyl is false
			// and cyp is true, and it also calls SetzeAnlagenFunktionsweise.
			aktiv = cyl(i, AnlagenNr(i)) || cyp(i, AnlagenNr(i)) && !IstWWMischerRegeltSF1direct(i, AnlagenNr(i));
			break;
		case 8:
			aktiv = cys(i, AnlagenNr(i)) || cym(i, AnlagenNr(i));
			break;
		case 9:
			aktiv = cyn(i, AnlagenNr(i)) && cuh(i, 5, (byte*)i + 44) != 0;
			break;
		case 10:
			aktiv = cyk(i, AnlagenNr(i)) && cuh(i, 3, (byte*)i + 50) != 0;
			break;
		case 11:
			aktiv = cyl(i, AnlagenNr(i)) && cuh(i, 3, (byte*)i + 47) != 0 || cyp(i, AnlagenNr(i)) && cuh(i, 3, (byte*)i + 44) != 0;
			break;
		case 13:
			// Unlike the other cases, this does not depend on any cy… test.
			aktiv = cuh(i, 13, (byte*)i + 41) != 0;
			break;
		case 14:
			aktiv = cys(i, AnlagenNr(i)) || cuh(i, 11, (byte*)i + 41) != 0;
			break;
		case 15:
			aktiv = cym(i, AnlagenNr(i)) && cuh(i, 1, (byte*)i + 53) != 0;
			break;
		case 16:
			aktiv = cym(i, AnlagenNr(i)) && cuh(i, 3, (byte*)i + 53) != 0;
			break;
		default:
			aktiv = false;
			break;
		}
		return aktiv ? (byte)1 : (byte)0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Kombiniert(CObject5579_190* i, int anlage) {
		int p;
		if (cum(i, 6, 3) != 0 && cum(i, 6, 2) != 0 && cum(i, 6, 11) == 0 && cum(i, 3, 0) == 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene5Kombiniert(CObject5579_190* i, int anlage) {
		// Same shape as the level-6 check, but cum(i,6,2) or cum(i,5,2) satisfies the second term.
		return cum(i, 5, 3) != 0 && (cum(i, 6, 2) != 0 || cum(i, 5, 2) != 0) && cum(i, 5, 11) == 0 && cum(i, 3, 0) == 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene7Kombiniert(CObject5579_190* i, int anlage) {
		return cum(i, 7, 3) != 0 && (cum(i, 6, 2) != 0 || cum(i, 5, 2) != 0) && cum(i, 7, 11) == 0 && cum(i, 3, 0) == 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Aktiv(CObject5579_190* i, int anlage) {
		int p;
		if (cum(i, 6, 3) != 0 && cum(i, 6, 11) == 0 && cum(i, 3, 0) == 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene5Aktiv(CObject5579_190* i, int anlage) {
		int p;
		if (cum(i, 5, 3) != 0 && cum(i, 5, 11) == 0 && cum(i, 3, 0) == 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene7Aktiv(CObject5579_190* i, int anlage) {
		int p;
		if (cum(i, 7, 3) != 0 && cum(i, 7, 11) == 0 && cum(i, 3, 0) == 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Bedingung1(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		// IstMitPufferSpeicher is evaluated only when cyt is true, because of the short-circuit
		// ||.
		if (!cyt(i, anlage) || IstMitPufferSpeicher(i, anlage)) {
			// The inner test requires cyk, cum(i,6,5) zero, cum(i,6,2) nonzero and cum(i,6,11)
			// zero.
			if (cyk(i, anlage) && cum(i, 6, 5) == 0 && cum(i, 6, 2) != 0 && cum(i, 6, 11) == 0) {
				return true;
			}
		}
		return false;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Bedingung2(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		// Grouped as (!cyt && cyk) || (Puffer && cum(i,6,11) == 0); with cyt false and cyk true
		// the cum(i,6,11) flag is not checked.
		if (!cyt(i, anlage) && cyk(i, anlage) || IstMitPufferSpeicher(i, anlage) && cum(i, 6, 11) == 0) {
			return true;
		}
		return false;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Bedingung3(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		// Grouped as !cyt || (Puffer && cum(i,6,11) == 0); unlike Bedingung1, the cum(i,6,11) test
		// applies only on the buffer branch.
		if (!cyt(i, anlage) || IstMitPufferSpeicher(i, anlage) && cum(i, 6, 11) == 0) {
			if (cyk(i, anlage) && cum(i, 6, 5) == 0) {
				return true;
			}
		}
		return false;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Bedingung4(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		// cyt/Puffer part is !cyt || Puffer; Bedingung5 requires the exact negation (cyt &&
		// !Puffer), so the two can never both be true.
		return cum(i, 6, 11) != 0 && (!cyt(i, anlage) || IstMitPufferSpeicher(i, anlage));
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Bedingung5(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		int p;
		// Example: cum(i,6,11)=1, cum(i,6,3)=1, cyt true, no buffer, cum(i,3,0)=0 gives true, and
		// Bedingung4 is false for the same state.
		if (cum(i, 6, 11) != 0 && cum(i, 6, 3) != 0 && cyt(i, anlage) && !IstMitPufferSpeicher(i, anlage) && cum(i, 3, 0) == 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Bedingung6(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		if (!cyt(i, anlage) || IstMitPufferSpeicher(i, anlage)) {
			if (cyk(i, anlage) && cum(i, 6, 2) != 0) {
				return true;
			}
		}
		return false;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstBedarfAnHK1(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		// Returns true if cuh(i,15, offset 50) is nonzero, or HK2 or HK3 need is reported, or both
		// the WW need and cyp hold. The nested queries use AnlagenNr(i); anlage only feeds the
		// first SetzeAnlagenFunktionsweise call.
		if (cuh(i, 15, (byte*)i + 50) == 0 && !IstHK2BedarfAnHK1(i, AnlagenNr(i)) && !IstHK3BedarfAnHK1(i, AnlagenNr(i))) {
			if (!IstWWBedarfAnHK1(i, AnlagenNr(i)) || !cyp(i, AnlagenNr(i))) {
				return false;
			}
		}
		return true;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Option17(CObject5579_190* i, int anlage) {
		byte r;
		if (cum(i, 6, 17) == 0) {
			r = 0;
		} else {
			r = 1;
		}
		byte p = r;
		return p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene6Option9(CObject5579_190* i, int anlage) {
		int p;
		// Option 9 counts only while cum(i,6,2) is zero.
		if (cum(i, 6, 2) == 0 && cum(i, 6, 9) != 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene5Bedingung1(CObject5579_190* i, int anlage) {
		int p;
		// Bedingung2 plus the requirement that cum(i,5,11) is zero.
		if (IstEbene5Bedingung2(i, anlage) && cum(i, 5, 11) == 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene5Bedingung2(CObject5579_190* i, int anlage) {
		return cyl(i, anlage) && (cum(i, 5, 2) != 0 || cum(i, 6, 2) != 0);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene5Option5Aus(CObject5579_190* i, int anlage) {
		// True when option 5 of level 5 is zero.
		return (byte)(cum(i, 5, 5) == 0 ? 1 : 0) != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene5Option11(CObject5579_190* i, int anlage) {
		byte r;
		if (cum(i, 5, 11) == 0) {
			r = 0;
		} else {
			r = 1;
		}
		byte p = r;
		return p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene5Option9(CObject5579_190* i, int anlage) {
		int p;
		// Both cum(i,6,2) and cum(i,5,2) must be zero before cum(i,5,9) is considered.
		if (cum(i, 6, 2) == 0 && cum(i, 5, 2) == 0 && cum(i, 5, 9) != 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene7Bedingung1(CObject5579_190* i, int anlage) {
		int p;
		// cym plus the requirement that cum(i,7,11) is zero.
		if (IstEbene7Bedingung2(i, anlage) && cum(i, 7, 11) == 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene7Bedingung2(CObject5579_190* i, int anlage) {
		return cym(i, anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene7Option5Aus(CObject5579_190* i, int anlage) {
		return (byte)(cum(i, 7, 5) == 0 ? 1 : 0) != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene7Option11(CObject5579_190* i, int anlage) {
		byte r;
		if (cum(i, 7, 11) == 0) {
			r = 0;
		} else {
			r = 1;
		}
		byte p = r;
		return p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene7Option9(CObject5579_190* i, int anlage) {
		int p;
		// Checks cum(i,6,2) and cum(i,7,2); cum(i,5,2) plays no part here.
		if (cum(i, 6, 2) == 0 && cum(i, 7, 2) == 0 && cum(i, 7, 9) != 0) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene4Bedingung1(CObject5579_190* i, int anlage) {
		int p;
		// cyn and the mixer query use AnlagenNr(i), not anlage.
		if (cyn(i, AnlagenNr(i)) && cum(i, 4, 1) != 0 && !IstWWMischerRegeltSF1direct(i, AnlagenNr(i))) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene4Bedingung2(CObject5579_190* i, int anlage) {
		// Grouped as (cyp || WW need || cuh(13, offset 35) || Puffer) && cuh(1, offset 44) &&
		// !mixer; the buffer query is the only one using anlage.
		return (cyp(i, AnlagenNr(i)) || IstWWBedarfAnHK1(i, AnlagenNr(i)) || cuh(i, 13, (byte*)i + 35) != 0 || IstMitPufferSpeicher(i, anlage))
			&& cuh(i, 1, (byte*)i + 44) != 0 && !IstWWMischerRegeltSF1direct(i, AnlagenNr(i));
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene4Bedingung3(CObject5579_190* i, int anlage) {
		return cyo(i, anlage) && (IstWWBedarfAnHK1(i, AnlagenNr(i)) || cyp(i, AnlagenNr(i))) && cum(i, 4, 5) != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene4Bedingung4(CObject5579_190* i, int anlage) {
		int p;
		// cyn uses AnlagenNr(i) while the flow query uses anlage, so the two may refer to
		// different numbers.
		if (cyn(i, AnlagenNr(i)) && !IstWWDurchflussRegelung(i, anlage)) {
			p = 1;
		} else {
			p = 0;
		}
		return (byte)p != 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstEbene4Bedingung5(CObject5579_190* i, int anlage) {
		// Grouped as (cum(i,4,3) || cum(i,4,20) || (cum(i,6,3) && WW need)) && cum(i,3,0) == 0.
		return (cum(i, 4, 3) != 0 || cum(i, 4, 20) != 0 || cum(i, 6, 3) != 0 && IstWWBedarfAnHK1(i, anlage)) && cum(i, 3, 0) == 0;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstZusatzBedingung(CObject5579_190* i, int anlage) {
		return cys(i, anlage);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IstDS0Fuer2HK(CObject5579_190* i, int anlage) {
		SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
		return DS0Fuer2HK(anlage);
	}
	internal static unsafe void SetDayDlgDoDataExchange(CSetDayDlg* i, CDataExchange* pDX) {
		int* monat = (int*)((byte*)i + 116);
		// The month combo is exchanged first because the day's upper bound depends on it; the
		// combo index is 0-based, so the month number is index + 1.
		DDX_CBIndex(pDX, 5012, monat);
		int* tag = (int*)((byte*)i + 120);
		DDX_Text(pDX, 5001, tag);
		// Example: combo index 1 gives month 2, so the day must lie in 1..29.
		DDV_myMinMaxInt(pDX, *tag, 1, SetDayDlgTageImMonat(i, *monat + 1));
		DDX_Text(pDX, 1001, (ATL.ad*)((byte*)i + 124));
	}
	internal static unsafe AFX_MSGMAP* SetDayDlgGetMessageMap(CSetDayDlg* i) {
		return dav();
	}
	/// <summary>
	/// Takes a 1-based month; month - 2 maps February to case 0 (29 days), April, June, September
	/// and November to cases 2, 4, 7 and 9 (30 days), and any other value, including out-of-range
	/// months, to 31.
	/// </summary>
	internal static unsafe int SetDayDlgTageImMonat(CSetDayDlg* i, int month) {
		int p = 31;
		switch (month - 2) {
		case 0:
			p = 29;
			break;
		case 2:
		case 4:
		case 7:
		case 9:
			p = 30;
			break;
		}
		return p;
	}
	internal static unsafe void SetFerienDlgDestruct(CSetFerienDlg* i) {
		dme((CDialog*)i);
	}
	internal static unsafe void SetFerienDlgDoDataExchange(CSetFerienDlg* i, CDataExchange* pDX) {
		// Field order differs from SetFerienDlg130: here the end month is at offset 116 and the
		// start month at 120.
		int* endeMonat = (int*)((byte*)i + 116);
		DDX_CBIndex(pDX, 5014, endeMonat);
		int* startMonat = (int*)((byte*)i + 120);
		DDX_CBIndex(pDX, 5012, startMonat);
		int* startTag = (int*)((byte*)i + 124);
		DDX_Text(pDX, 5001, startTag);
		// Each day is validated against its own month: start day against the start month, end day
		// against the end month.
		DDV_myMinMaxInt(pDX, *startTag, 1, SetFerienDlgTageImMonat(i, *startMonat + 1));
		int* endeTag = (int*)((byte*)i + 128);
		DDX_Text(pDX, 5004, endeTag);
		DDV_myMinMaxInt(pDX, *endeTag, 1, SetFerienDlgTageImMonat(i, *endeMonat + 1));
	}
	internal static unsafe AFX_MSGMAP* SetFerienDlgGetMessageMap(CSetFerienDlg* i) {
		return dbe();
	}
	internal static unsafe int SetFerienDlgTageImMonat(CSetFerienDlg* i, int month) {
		int p = 31;
		switch (month - 2) {
		case 0:
			p = 29;
			break;
		case 2:
		case 4:
		case 7:
		case 9:
			p = 30;
			break;
		}
		return p;
	}
	internal static unsafe void SetFerienDlg130Destruct(CSetFerienDlg_130* i) {
		dme((CDialog*)i);
	}
	internal static unsafe void SetFerienDlg130DoDataExchange(CSetFerienDlg_130* i, CDataExchange* pDX) {
		int* startMonat = (int*)((byte*)i + 120);
		DDX_CBIndex(pDX, 5012, startMonat);
		int* endeMonat = (int*)((byte*)i + 124);
		DDX_CBIndex(pDX, 5014, endeMonat);
		int* startTag = (int*)((byte*)i + 128);
		DDX_Text(pDX, 5001, startTag);
		DDV_myMinMaxInt(pDX, *startTag, 1, SetFerienDlg130TageImMonat(i, *startMonat + 1));
		int* endeTag = (int*)((byte*)i + 132);
		DDX_Text(pDX, 5004, endeTag);
		DDV_myMinMaxInt(pDX, *endeTag, 1, SetFerienDlg130TageImMonat(i, *endeMonat + 1));
		// The four check states occupy consecutive ints at offsets 136 to 148, the same fields the
		// OnAuswahl handlers and OnOK use.
		DDX_Check(pDX, 5022, (int*)((byte*)i + 136));
		DDX_Check(pDX, 5024, (int*)((byte*)i + 140));
		DDX_Check(pDX, 5026, (int*)((byte*)i + 144));
		DDX_Check(pDX, 5028, (int*)((byte*)i + 148));
	}
	internal static unsafe AFX_MSGMAP* SetFerienDlg130GetMessageMap(CSetFerienDlg_130* i) {
		return dbm();
	}
	internal static unsafe int SetFerienDlg130TageImMonat(CSetFerienDlg_130* i, int month) {
		int p = 31;
		switch (month - 2) {
		case 0:
			p = 29;
			break;
		case 2:
		case 4:
		case 7:
		case 9:
			p = 30;
			break;
		}
		return p;
	}
	internal static unsafe void SetFerienDlg130OnAuswahl1(CSetFerienDlg_130* i) {
		// Takes the window handle at offset 32 of the object dlz returns for control 5022 and
		// stores the BM_GETCHECK reply, the button's check state, in the same field DDX_Check uses
		// for that control.
		HWND__* hwnd = *(HWND__**)((byte*)dlz((CWnd*)i, 5022) + 32);
		*(int*)((byte*)i + 136) = SendMessageW(hwnd, BM_GETCHECK, 0u, 0);
	}
	internal static unsafe void SetFerienDlg130OnAuswahl2(CSetFerienDlg_130* i) {
		HWND__* hwnd = *(HWND__**)((byte*)dlz((CWnd*)i, 5024) + 32);
		*(int*)((byte*)i + 140) = SendMessageW(hwnd, BM_GETCHECK, 0u, 0);
	}
	internal static unsafe void SetFerienDlg130OnAuswahl3(CSetFerienDlg_130* i) {
		HWND__* hwnd = *(HWND__**)((byte*)dlz((CWnd*)i, 5026) + 32);
		*(int*)((byte*)i + 144) = SendMessageW(hwnd, BM_GETCHECK, 0u, 0);
	}
	internal static unsafe void SetFerienDlg130OnAuswahl4(CSetFerienDlg_130* i) {
		HWND__* hwnd = *(HWND__**)((byte*)dlz((CWnd*)i, 5028) + 32);
		*(int*)((byte*)i + 148) = SendMessageW(hwnd, BM_GETCHECK, 0u, 0);
	}
	internal static unsafe void SetFerienDlg130OnOK(CSetFerienDlg_130* i) {
		// The mask is updated after dml returns.
		dml((CDialog*)i);
		byte* maske = (byte*)i + 116;
		int* auswahl = (int*)((byte*)i + 136);
		// Bit n of the byte at offset 116 mirrors check field n; the upper four bits are left as
		// they were. Example: checks {1,0,1,0} set bits 0 and 2 and clear bits 1 and 3.
		for (int n = 0; n < 4; n++) {
			byte bit = (byte)(1 << n);
			if (auswahl[n] != 0) {
				*maske = (byte)(*maske | bit);
			} else {
				*maske = (byte)(*maske & ~bit);
			}
		}
	}
	internal static unsafe void SetTimeDlgDoDataExchange(CSetTimeDlg* i, CDataExchange* pDX) {
		// Binds control 5015 to the object at offset 116; the two text fields have no range
		// validation, unlike the day dialogs.
		DDX_Control(pDX, 5015, (CWnd*)((byte*)i + 116));
		DDX_Text(pDX, 1000, (ATL.ad*)((byte*)i + 200));
		DDX_Text(pDX, 1002, (ATL.ad*)((byte*)i + 204));
	}
	internal static unsafe AFX_MSGMAP* SetTimeDlgGetMessageMap(CSetTimeDlg* i) {
		return dbz();
	}
	internal static unsafe int compareWord(void* arg1, void* arg2) {
		// Both values widen to int before subtracting, so the result stays within -65535..65535
		// without overflow; for example 5 and 9 give -4, a negative result meaning the first sorts
		// before the second.
		return *(ushort*)arg1 - *(ushort*)arg2;
	}
	/// <summary>
	/// Copies only the ints at offsets 4 and 8; offsets 0 to 3 of the target are untouched. Returns
	/// the target so calls can be chained.
	/// </summary>
	internal static unsafe CRange* RangeZuweisen(CRange* i, CRange* rangeSrc) {
		*(int*)((byte*)i + 4) = *(int*)((byte*)rangeSrc + 4);
		*(int*)((byte*)i + 8) = *(int*)((byte*)rangeSrc + 8);
		return i;
	}
	/// <summary>
	/// The day is stored as a 16-bit value, so the upper bits of day are dropped.
	/// </summary>
	internal static unsafe void TimeHelperSetDay(CTimeHelper* i, int day) {
		*(short*)((byte*)i + 250) = (short)day;
	}
	internal static unsafe void TimeHelperSetMonth(CTimeHelper* i, int month) {
		*(short*)((byte*)i + 246) = (short)month;
	}
	internal static unsafe int TimeHelperGetDay(CTimeHelper* i) {
		// Reads back as unsigned, so a stored -1 comes back as 65535.
		return *(ushort*)((byte*)i + 250);
	}
	internal static unsafe int TimeHelperGetMonth(CTimeHelper* i) {
		return *(ushort*)((byte*)i + 246);
	}
	/// <summary>
	/// Bubble-sorts 20 ints starting at offset 4 into ascending order, repeating full passes until
	/// one pass makes no swap. Each swap removes an inversion, so the loop ends. Example: {3,1,2,…}
	/// becomes {1,3,2,…} after the first comparison and {1,2,3,…} after the second.
	/// </summary>
	internal static unsafe void TimeHelperSortieren(CTimeHelper* i) {
		int* werte = (int*)((byte*)i + 4);
		bool getauscht;
		do {
			getauscht = false;
			for (int n = 1; n < 20; n++) {
				int links = werte[n - 1];
				int rechts = werte[n];
				if (links > rechts) {
					werte[n - 1] = rechts;
					werte[n] = links;
					getauscht = true;
				}
			}
		} while (getauscht);
	}
}
