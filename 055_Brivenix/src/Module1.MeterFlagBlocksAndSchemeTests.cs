
//------------------------------
// Konvertiert Anlagentypen in die Darstellung die dieses Zaehlerformat verwendet
//----------------------------

	internal unsafe partial class Module1
	{
		/// <summary>
		/// Sets bit nr of the mask that starts at xconf, with bit 0 as the lowest bit of the first
		/// byte. nr/8 picks the byte and nr%8 picks the bit. Example: nr = 11 gives byte 1 and
		/// remainder 3, so by is doubled three times to 8 and xconf[1] gets bit 3 set. Other bits
		/// are left as they are, and nr up to 255 reaches at most 31 bytes past xconf.
		/// </summary>
		internal static void bqh(CObject5579_150* i, byte nr, byte* xconf)
		{
			byte remainder, by;
			byte quotient;

			quotient = (byte)(nr / 8);  // Byteposition in der Maske
			remainder = (byte)(nr % 8);  // Bitposition in der Maske

            by = 1;  // Bit 0 der Maske

			// The guard is needed because a do-while body always runs once. Without it, remainder
			// 0 would wrap to 255, the loop would run 256 times and by would be shifted past bit
			// 7.
			if (remainder > 0)
				do
				{
					// Byte addition wraps modulo 256, so adding 255 lowers remainder by one; the
					// loop therefore doubles by exactly remainder times.
					remainder += 255;  // Eins dekrementieren
					by *= 2;  // Eine Bitposition weiter
				} while (remainder > 0);

			// Bit des Bytes auf der BytePosition (quotient) im Bit (by) setzen
			*(xconf + quotient) |= by;
		}

		/// <summary>
		/// Config blocks in this set are three bytes wide, with block nConf at byte offset
		/// nConf*3+4; block 6, for example, starts at byte 22. The bit is tested by bqf with the
		/// same (bit number, base pointer) pair that bqh and bqg take.
		/// </summary>
		internal static int bqi(CObject5579_150* i, int nConf, int nBit)
		{
			return bqf(i, (byte)nBit, ((byte*)i + nConf * 3 + 4));
		}

		/// <summary>
		/// The second set of three-byte blocks sits at offset nConf*3+28 and is written here and
		/// read by bqk. Block 3 starts at byte 37, block 4 at 40, block 5 at 43, block 6 at 46 and
		/// block 7 at 49. but reads these same addresses directly, so bqk(i, 6, 2) and bqf(i, 2, i
		/// + 46) test the same bit. Bit numbers above 23 reach into the following block.
		/// </summary>
		internal static void bqj(CObject5579_150* i, int nConf, int nBit, int bSet)
		{
			if (bSet != 0)
				bqh(i, (byte)nBit, ((byte*)i + nConf * 3 + 28));
			else
				bqg(i, (byte)nBit, ((byte*)i + nConf * 3 + 28));

		}

		internal static int bqk(CObject5579_150* i, int nConf, int nBit)
		{
			return bqf(i, (byte)nBit, ((byte*)i + nConf * 3 + 28));
		}

		/// <summary>
		/// Each setter/getter pair below works on one mask at a fixed offset. The loops use bits
		/// 1..33 at 58 (bytes 58..62), 1..31 at 63 and at 68, 1..12 at 73 (bytes 73..74), 1..2 at
		/// 75 and 1..12 at 76. The masks at 58, 73 and 75 end right where the next one begins, so a
		/// larger bit number would land in the neighbouring mask.
		/// </summary>
		internal static void bsv(CObject5579_150* i, int nBit, int bSet)
		{
			// Set_Forderung
			if (bSet != 0)
				bqh(i, (byte)nBit, ((byte*)i + 58));
			else
				bqg(i, (byte)nBit, ((byte*)i + 58));
		}

		internal static int bsw(CObject5579_150* i, int nBit)
		{
			return bqf(i, (byte)nBit, ((byte*)i + 58));
		}

		internal static void bsx(CObject5579_150* i, int nBit, int bSet)
		{
			// Set_Mass
			if (bSet != 0)
				bqh(i, (byte)nBit, ((byte*)i + 63));
			else
				bqg(i, (byte)nBit, ((byte*)i + 63));
		}

		internal static int bsy(CObject5579_150* i, int nBit)
		{
			return bqf(i, (byte)nBit, ((byte*)i + 63));
		}

		internal static void bsz(CObject5579_150* i, int nBit, int bSet)
		{
			// Set_Ergebnis
			if (bSet != 0)
				bqh(i, (byte)nBit, ((byte*)i + 68));
			else
				bqg(i, (byte)nBit, ((byte*)i + 68));
		}

		internal static int bta(CObject5579_150* i, int nBit)
		{
			return bqf(i, (byte)nBit, ((byte*)i + 68));
		}

		internal static void btb(CObject5579_150* i, int nBit, int bSet)
		{
			// Set_Impuls
			if (bSet != 0)
				bqh(i, (byte)nBit, ((byte*)i + 73));
			else
				bqg(i, (byte)nBit, ((byte*)i + 73));
		}

		internal static int btc(CObject5579_150* i, int nBit)
		{
			return bqf(i, (byte)nBit, ((byte*)i + 73));
		}

		internal static void btd(CObject5579_150* i, int nBit, int bSet)
		{
			// Set_EnergieErg
			if (bSet != 0)
				bqh(i, (byte)nBit, ((byte*)i + 75));
			else
				bqg(i, (byte)nBit, ((byte*)i + 75));
		}

		internal static int bte(CObject5579_150* i, int nBit)
		{
			return bqf(i, (byte)nBit, ((byte*)i + 75));
		}

		internal static void btf(CObject5579_150* i, int nBit, int bSet)
		{
			// Set_EnergieImp
			if (bSet != 0)
				bqh(i, (byte)nBit, ((byte*)i + 76));
			else
				bqg(i, (byte)nBit, ((byte*)i + 76));
		}

		internal static int btg(CObject5579_150* i, int nBit)
		{
			return bqf(i, (byte)nBit, ((byte*)i + 76));
		}

		/// <summary>
		/// Reads 33 values through dfu and stores each as bit 1..33 of the mask at 58: a nonzero
		/// value sets the bit and zero clears it. Bit 0 is never touched. btl emits these bits in
		/// the same order, so both loops must keep the same range and order.
		/// </summary>
		internal static void btk(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// Forderung [1..33]
				bsv(i, i2, dfu(dataMngr));
				++i2;
			} while (i2 <= 33);
		}

		/// <summary>
		/// Emits bits 1..33 one by one in the order btk reads them, each as a dgb call followed by
		/// dfs(dataMngr, 1).
		/// </summary>
		internal static void btl(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// Forderung [1..33]
				dgb(dataMngr, bsw(i, i2));
				dfs(dataMngr, 1);
				++i2;
			} while (i2 <= 33);
		}

		/// <summary>
		/// This is the same read pattern as btk, here for bits 1..31 of the mask at 63; btn is the
		/// matching emitter.
		/// </summary>
		internal static void btm(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// Masse [1..31]
				bsx(i, i2, dfu(dataMngr));
				++i2;
			} while (i2 <= 31);
		}

		internal static void btn(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// Masse [1..31]
				dgb(dataMngr, bsy(i, i2));
				dfs(dataMngr, 1);
				++i2;
			} while (i2 <= 31);
		}

		/// <summary>
		/// bto and btp pair up in the same way for bits 1..31 of the mask at 68.
		/// </summary>
		internal static void bto(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// Ergebnis [1..31]
				bsz(i, i2, dfu(dataMngr));
				++i2;
			} while (i2 <= 31);
		}

		internal static void btp(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// Ergebnis [1..31]
				dgb(dataMngr, bta(i, i2));
				dfs(dataMngr, 1);
				++i2;
			} while (i2 <= 31);
		}

		/// <summary>
		/// btq and btr handle bits 1..12 of the mask at 73.
		/// </summary>
		internal static void btq(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// Impuls [1..12]
				btb(i, i2, dfu(dataMngr));
				++i2;
			} while (i2 <= 12);
		}

		internal static void btr(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// Impuls [1..12]
				dgb(dataMngr, btc(i, i2));
				dfs(dataMngr, 1);
				++i2;
			} while (i2 <= 12);
		}

		/// <summary>
		/// bts and btt handle bits 1..2 of the single byte at 75.
		/// </summary>
		internal static void bts(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// EnergieErg [1..2]
				btd(i, i2, dfu(dataMngr));
				++i2;
			} while (i2 <= 2);
		}

		internal static void btt(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// EnergieErg [1..2]
				dgb(dataMngr, bte(i, i2));
				dfs(dataMngr, 1);
				++i2;
			} while (i2 <= 2);
		}

		/// <summary>
		/// btu and btv handle bits 1..12 of the mask at 76.
		/// </summary>
		internal static void btu(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// EnergieImp [1..12]
				btf(i, i2, dfu(dataMngr));
				++i2;
			} while (i2 <= 12);
		}

		internal static void btv(CObject5579_150* i, CDataManager* dataMngr)
		{
			int i2 = 1;
			do
			{
				// EnergieImp [1..12]
				dgb(dataMngr, btg(i, i2));
				dfs(dataMngr, 1);
				++i2;
			} while (i2 <= 12);
		}

		//-------------------------------------------------------
		// Auswertung des Configurationsstandes
		//-------------------------------------------------------
		internal static void btw(CObject5579_150* i, CDataManager* dataMngr)
		{
			// Emits three flags built from block 6 bits 2 and 3 and the 16-bit value at byte 54.
			// value1 is 1 when either bit is set. value2 is 1 when bit 2 is set and the value is 2
			// or 3. value3 is 1 when bit 2 is set and the value is 3. Examples: bit 2 with value 3
			// gives 1,1,1; value 2 gives 1,1,0; bit 3 alone gives 1,0,0.
			int value1, value2, value3;
			if ((bqk(i, 6, 3) != 0) || (bqk(i, 6, 2) != 0))
				value1 = 1;
			else
				value1 = 0;

			dgb(dataMngr, value1);
			dfs(dataMngr, 1);
			//----

			//------------
			if (bqk(i, 6, 2) != 0)
			{
				// ushort index 27 is byte offset 54 of the object.
				if (*((ushort*)i + 27) == 2 || *((ushort*)i + 27) == 3)
					value2 = 1;
				else
					value2 = 0;
			}
			else
				value2 = 0;

			dgb(dataMngr, value2);
			dfs(dataMngr, 1);
			//----
			if ((bqk(i, 6, 2) != 0) && *((ushort*)i + 27) == 3)
				value3 = 1;
			else
				value3 = 0;

			dgb(dataMngr, value3);
			dfs(dataMngr, 1);
		}

		internal static void btx(CObject5579_150* i, CDataManager* dataMngr)
		{
			// Emits 25 fixed slots, each followed by dfs(dataMngr, 1). A value's meaning comes
			// from its slot position, so inserting or removing a slot shifts every later value.
			// Indices 6, 7, 10, 11 and 16 are emitted twice, and three slots always carry the
			// constant 0.
			dgb(dataMngr, but(i, 0));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 1));
			dfs(dataMngr, 1);
			dgb(dataMngr, 0);
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 6));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 7));
			dfs(dataMngr, 1);

			dgb(dataMngr, but(i, 8));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 9));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 10));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 11));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 16));
			dfs(dataMngr, 1);

			dgb(dataMngr, but(i, 4));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 5));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 15));
			dfs(dataMngr, 1);
			// but has no branch for indices 12 and 13, so these two slots always emit 0.
			dgb(dataMngr, but(i, 12));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 13));
			dfs(dataMngr, 1);

			dgb(dataMngr, 0);
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 2));
			dfs(dataMngr, 1);

			dgb(dataMngr, but(i, 3));
			dfs(dataMngr, 1);

			int bit14Set;
			// but(i, 14) is already 1 whenever buj holds for the plant code, so this condition is
			// true exactly when buj holds and block 3 bit 11 has no effect here.
			if (but(i, 14) != 0 && buj(i, *((short*)i + 26)))  // 3 Phasig BEZ
				bit14Set = 1;
			else
				bit14Set = 0;

			dgb(dataMngr, bit14Set);
			dfs(dataMngr, 1);

			dgb(dataMngr, but(i, 6));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 7));
			dfs(dataMngr, 1);

			dgb(dataMngr, 0);
			dfs(dataMngr, 1);

			dgb(dataMngr, but(i, 10));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 11));
			dfs(dataMngr, 1);
			dgb(dataMngr, but(i, 16));
			dfs(dataMngr, 1);

		}
        
		//----------
		// Impulserzeugung in die BEZ
		//-----------
		internal static unsafe void bty(CObject5579_150* i, CDataManager* dataMngr)
		{
			// bua gets the plant code from byte 52 (short index 26) before any of the int fields
			// at bytes 80..92 (int indices 20..23) are read below.
			bua(i, *((short*)i + 26));
			
			// Block 6 bit 5 drives the fields at int indices 20 and 21.
			int firstBit = bqk(i, 6, 5);
			int count2;
			uint count1 = 2u;
			int inverse1, inverse2, secondBit, inverse3;

			//--------
			do
			{
				// Each of the four loops runs exactly twice with two dfs steps per pass, 16 steps
				// in all. When the field is nonzero, the complement of the flag and then the flag
				// itself are emitted; when it is zero, dfs still advances without a dgb. Example:
				// a nonzero field 20 with block 6 bit 5 set emits 0,1,0,1.
				if (*((int*)i + 20) != 0)
				{
					if (firstBit != 0)
						inverse1 = 0;
					else
						inverse1 = 1;
					
					dgb(dataMngr, inverse1);
				}

				dfs(dataMngr, 1);

				if (*((int*)i + 20) != 0)
					dgb(dataMngr, firstBit);

				dfs(dataMngr, 1);
				--count1;
			} while (count1 > 0u);

			count2 = 2;
			do
			{
				if (*((int*)i + 21) != 0)
				{
					if (firstBit != 0)
						inverse2 = 0;
					else
						inverse2 = 1;

					dgb(dataMngr, inverse2);
				}

				dfs(dataMngr, 1);

				if (*((int*)i + 21) != 0)
					dgb(dataMngr, firstBit);

				dfs(dataMngr, 1);
				--count2;
			} while (count2 > 0);
			
			// Block 5 bit 5 drives the fields at int indices 22 and 23.
			secondBit = bqk(i, 5, 5);
			uint count3 = 2u;

			do
			{
				if (*((int*)i + 22) != 0)
				{
					if (secondBit != 0)
						inverse3 = 0;
					else
						inverse3 = 1;
					
					dgb(dataMngr, inverse3);
				}

				dfs(dataMngr, 1);

				if (*((int*)i + 22) != 0)
					dgb(dataMngr, secondBit);

				dfs(dataMngr, 1);
				--count3;
			} while (count3 > 0u);

			//================
			uint count4 = 2u;
            int inverse4;
			do
			{
				if (*((int*)i + 23) != 0)
				{
					if (secondBit != 0)
						inverse4 = 0;
					else
						inverse4 = 1;

                    dgb(dataMngr, inverse4);
				}

				dfs(dataMngr, 1);

				if (*((int*)i + 23) != 0)
					dgb(dataMngr, secondBit);

				dfs(dataMngr, 1);
				--count4;
			} while (count4 > 0u);
		}

		//-------------------
		// Erzeugung der Bits
		//--------------------

		internal static unsafe void btz(CObject5579_150* i, CDataManager* dataMngr)
		{
			// As in bty, bua runs with the plant code before the int fields are read.
			bua(i, *((short*)i + 26));

			// Emits int fields 20, 22, 26 and 24, skips five steps, repeats that group, then emits
			// 28, 22, 26, 24 and 25, and ends with the tariff flag: 24 dfs steps in all. Field
			// values go to dgb unchanged.
			dgb(dataMngr, *((int*)i + 20));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 22));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 26));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 24));
			dfs(dataMngr, 1);
			dfs(dataMngr, 5);
			dgb(dataMngr, *((int*)i + 20));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 22));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 26));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 24));
			dfs(dataMngr, 1);
			dfs(dataMngr, 5);
			dgb(dataMngr, *((int*)i + 28));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 22));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 26));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 24));
			dfs(dataMngr, 1);
			dgb(dataMngr, *((int*)i + 25));
			dfs(dataMngr, 1);

			int tariff;

			// Any nonzero value of the global tariff-switching setting becomes 1.
			if (g_intTarifUmSchaltung_150 == 0)
				tariff = 0;
			else
				tariff = 1;

			dgb(dataMngr, tariff);
			dfs(dataMngr, 1);
		}

		/// <summary>
		/// Plant codes are split into basis = anlage/10 and a final digit. bub accepts bases 1..25
		/// except code 19: 253 is true, 19 false, 260 false, and codes below 10 are false.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static bool bub(CObject5579_150* i, int anlage)
		{
			int basis = anlage / 10;
			if (basis >= 1 && basis <= 25 && (basis != 1 || anlage - basis * 10 != 9))
				return true;

			return false;
		}

		//------------
		// Anlagenerzeugung
		//----
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buc(CObject5579_150* i, int anlage)
		{
			// Bases 3, 4, 5 and 10 pass with any digit; bases 6 and 25 pass only as 60 and 250.
			// For example, 42 is true and 61 is false.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;
			switch (basis)
			{
				case 3:
					// FALL THROUGH
				case 4:
					// FALL THROUGH
				case 5:
					// FALL THROUGH
				case 10:
					return true;
				case 6:
					// FALL THROUGH
				case 25:
					return digit == 0;
				default:
					return false;
			}
		}

		//------------
		// Anlagenerzeugung
		//-----
		// 3ph Wirken in BEZ
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bud(CObject5579_150* i, int anlage)
		{
			// Uses the same scheme as buc, with bases 5, 9, 12, 13 and 21 passing with any digit,
			// plus 60 and 250.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;
			switch (basis)
			{
				case 5:
					// FALL THROUGH
				case 9:
					// FALL THROUGH
				case 12:
					// FALL THROUGH
				case 13:
					// FALL THROUGH
				case 21:
					return true;
				case 6:
					// FALL THROUGH
				case 25:
					return digit == 0;
				default:
					return false;
			}
		}

		//--------------------
		// die Anlagen die DZ unterstützen
		//------

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bue(CObject5579_150* i, int anlage)
		{
			// False only for codes ending in 0 other than 20 and 110; for example, 30 is false, 31
			// true and 110 true.
			int result;
			int basis = anlage / 10;

			if ((anlage - basis * 10 == 0) && (basis != 11) && (basis != 2))
				result = 0;
			else
				result = 1;

			return (byte)result != 0;
		}

		//----------
		// die Anlagen die Wirkenergie in den Scheinzählwerke gemessen wird
		//--------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buf(CObject5579_150* i, int anlage)
		{
			// Digits 2, 4, 6 and 8 pass for any basis. Digit 0 or an odd digit passes only as 19,
			// 119, 129, 139 or 219. For example, 34 is true and 29 is false.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;
			if (digit == 0 || digit % 2 != 0)
			{
				switch (basis)
				{
					case 1:
						// FALL THROUGH
					case 11:
						// FALL THROUGH
					case 12:
						// FALL THROUGH
					case 13:
						// FALL THROUGH
					case 21:
						return digit == 9;
					default:
						return false;
				}
			}

			return true;
		}

		//
		// Anlagen die SPARLAST haben
		//
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bug(CObject5579_150* i, int anlage)
		{
			// Bases 7, 8, 9, 11, 12, 13 and 21 pass with any digit, plus code 19.
			int basis = anlage / 10;
			switch (basis)
			{
				case 7:
					// FALL THROUGH
				case 8:
					// FALL THROUGH
				case 9:
					// FALL THROUGH
				case 11:
					// FALL THROUGH
				case 12:
					// FALL THROUGH
				case 13:
					// FALL THROUGH
				case 21:
					return true;
				default:
					return basis == 1 && anlage - basis * 10 == 9;
			}
		}

		//--------------
		// Anlagen die eine 3 Leiter Erzeugung haben
		//--------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buh(CObject5579_150* i, int anlage)
		{
			int result;
			// Only code 20 passes.
			if (anlage == 20)
				result = 1;
			else
				result = 0;

			return (byte)result != 0;
		}

		//---------------
		// Bit7 Sonderzählwerke
		//-------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bui(CObject5579_150* i, int anlage)
		{
			return mitZP(anlage);
		}  

		//----------------
		// Bit14 3ph Erzeugung im BEZ DZ
		//-------------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buj(CObject5579_150* i, int anlage)
		{
			// Any code ending in 3 or 4 passes, plus 17 and 18.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;
			switch (digit)
			{
				case 3:
					// Fall Through
				case 4:
					return true;
			}
			if (basis == 1)
			{
				switch (digit)
				{
					case 7:
						// Fall Through
					case 8:
						return true;
				}
			}
			return false;
		}

		//--------
		// Bit15 DZ in den BEZ
		//---------------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buk(CObject5579_150* i, int anlage)
		{
			// Passes bases 3, 5, 7 and 12 with any digit, codes 15..19, and 91 and 92.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;
			switch (basis)
			{
			case 3:
				// Fall Through
			case 7:
				// Fall Through
			case 5:
				// Fall Through
			case 12:
				return true;
			}
			if (basis == 1)
				return digit >= 5;

			return basis == 9 && digit >= 1 && digit <= 2;
		}

		//---------
		// Bit8 SPAR
		//---------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bul(CObject5579_150* i, int anlage)
		{
			// Passes bases 3, 4 and 5 with any digit, plus code 60.
			int basis = anlage / 10;
			switch (basis)
			{
			case 3:
				// Fall Through
			case 4:
				// Fall Through
			case 5:
				return true;
			default:
				return anlage == 60;
			}
		}

		//-------------
		// Spar in der BEZ
		//----------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bum(CObject5579_150* i, int anlage)
		{
			// Passes 15..18 (19 excluded), all of basis 2, 31..39, 41..44, 51..52, and bases 7, 8
			// and 9. Codes 30, 40 and 50 are false.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;

			if (basis == 1)
				return digit >= 5 && digit != 9;
			if (basis == 2)
				return true;
			if (basis == 3)
				return digit >= 1;
			if (basis == 4)
				return digit >= 1 && digit < 5;
			if (basis == 5)
				return digit >= 1 && digit <= 2;

			return basis == 7 || basis == 8 || basis == 9;
		}

		//---------
		//	Anlagen wo einige ZW für SPAR lauffähig sind
		//-----------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bun(CObject5579_150* i, int anlage)
		{
			// Passes all of bases 2 and 8, 41..44, and 95 and 96.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;

			if (basis == 2)
				return true;
			if (basis == 4)
				return digit >= 1 && digit < 5;
			if (basis == 8)
				return true;

			return basis == 9 && (digit == 5 || digit == 6);
		}

		//------
		// Anlage mit SAM am BEZ
		//------------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buo(CObject5579_150* i, int anlage)
		{
			// Passes exactly 110, 113, 120, 130 and 210.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;
			if (basis == 11 && (digit == 0 || digit == 3))
				return true;

			switch (anlage)
			{
			case 120:
				// Fall Through
			case 130:
				// Fall Through
			case 210:
				return true;
			default:
				return false;
			}
		}

		//------
		// SAM am BEZ
		//------------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bup(CObject5579_150* i, int anlage)
		{
			// Passes exactly 16, 18, 72, 82, 111, 112 and 114.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;
			if (basis == 1)
				return digit == 6 || digit == 8;

			if ((basis == 7 || basis == 8) && digit == 2)
				return true;

			return basis == 11 && (digit == 1 || digit == 2 || digit == 4);
		}

		//----------------------------
		// Anlagen, bei denen auch der 4. und 5. Quadrant ausgewertet werden kann
		//-----------------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buq(CObject5579_150* i, int anlage)
		{
			// Passes 45 plus 119, 129, 139 and 219.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;

			if (anlage == 45)
				return true;

			switch (basis)
			{
			case 11:
				// Fall Through
			case 12:
				// Fall Through
			case 13:
				// Fall Through
			case 21:
				return digit == 9;
			default:
				return false;
			}
		}

		//--------------
		// Anlagen, bei denen der 4. Quadrant ausgewertet werden kann
		//---------------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bur(CObject5579_150* i, int anlage)
		{
			// Passes 19, 119, 129, 139 and 219; unlike buq it includes 19 and excludes 45.
			int basis = anlage / 10;
			int digit = anlage - basis * 10;
			switch (basis)
			{
				case 1:
					// Fall Through
				case 11:
					// Fall Through
				case 12:
					// Fall Through
				case 13:
					// Fall Through
				case 21:
					return digit == 9;
				default:
					return false;
			}
		}
		//-----------------
		// Anlagen, wo einige ZW für SPAR lauffähig sind
		//------------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bus(CObject5579_150* i, int anlage)
		{
			// bum must hold, and the code must either fail buk or pass buc. Examples: 20 is true
			// (buk false), 31 is true (buk and buc both true), 15 is false (buk true, buc false).
			if (bum(i, anlage) && (!buk(i, anlage) || buc(i, anlage)))
				return true;
			return false;
		}

		//--------
		// nIndex: welches Bit der Anlage auf dem Konfigurationspaket geprueft wird
		//-------
		internal static unsafe byte but(CObject5579_150* i, byte nIndex)
		{
			// Each index pairs a test on the 16-bit plant code at byte 52 with, for most indices,
			// a bit from blocks 3..7 at bytes 37..49. Index 0, for example, needs bub and block 6
			// bit 2. Indices without a branch, including 12, 13 and anything above 16, return 0.
			if (nIndex == 0)
			{
				if (!bub(i, *((short*)i + 26)))
					return 0;

				if (bqf(i, 2, ((byte*)i + 46)) == 0)
					return 0;

				return 1;
			}
			else if (nIndex == 1)
			{
				if (!buc(i, *((short*)i + 26)))
					return 0;

				if (bqf(i, 2, ((byte*)i + 43)) == 0)
					return 0;

				return 1;
			}
			else if (nIndex == 5)
			{
				if (!buc(i, *((short*)i + 26)))
					return 0;

				if (bqf(i, 1, ((byte*)i + 43)) == 0)
					return 0;

				return 1;
			}
			else if (nIndex == 2)
			{
				if (!bue(i, *((short*)i + 26)))
					return 0;

				if (bqf(i, 1, ((byte*)i + 40)) == 0)
					return 0;

				return 1;
			}
			else if (nIndex == 3)
			{
				if (!bue(i, *((short*)i + 26)))
					return 0;

				if (bqf(i, 2, ((byte*)i + 40)) == 0)
					return 0;

				return 1;
			}
			else if (nIndex == 14)
			{
				// When buj holds, index 14 is 1 from the plant code alone; otherwise it follows
				// block 3 bit 11.
				if (buj(i, *((short*)i + 26)) || bqf(i, 11, ((byte*)i + 37)) != 0)
					return 1;

				return 0;
			}
			else if (nIndex == 10)
			{
				if (!bub(i, *((short*)i + 26)))
					return 0;

				if (bqf(i, 3, ((byte*)i + 46)) == 0)
					return 0;

				return 1;
			}
			else if (nIndex == 11)
			{
				short anlage = *((short*)i + 26);
				if (buc(i, anlage) && bqf(i, 3, ((byte*)i + 43)) != 0)
					return 1;

				if (bug(i, anlage) && bqf(i, 3, ((byte*)i + 40)) != 0)
					return 1;

				return 0;
			}
			else if (nIndex == 6)
			{
				// Index 6 depends only on the plant code and uses no config bit.
				if (bub(i, *((short*)i + 26)))
					return 1;

				return 0;
			}
			else if (nIndex == 7)
			{
				// buc codes give 1. Any other code gives 1 only if bug holds and buo does not: 70
				// gives 1, 120 gives 0, and 20 gives 0.
				short anlage = *((short*)i + 26);
				if (buc(i, anlage))
					return 1;

				if (!bug(i, anlage))
					return 0;

				if (!buo(i, anlage))
					return 1;

				return 0;
			}
			else if (nIndex == 8)
			{
				short anlage = *((short*)i + 26);
				if (buj(i, anlage))
					return 1;

				if (bud(i, anlage))
					return 1;

				return 0;
			}
			else if (nIndex == 4)
			{
				if (!bub(i, *((short*)i + 26)))
					return 0;

				if (bqf(i, 1, ((byte*)i + 46)) == 0)
					return 0;

				return 1;
			}
			else if (nIndex == 15)
			{
				short anlage = *((short*)i + 26);
				if (!bud(i, anlage) || bqf(i, 1, ((byte*)i + 49)) == 0)
					return 0;

				return 1;
			}
			else if (nIndex == 16)
			{
				short anlage = *((short*)i + 26);
				if (!bud(i, anlage) || bqf(i, 3, ((byte*)i + 49)) == 0)
					return 0;

				return 1;
			}
			else
			{
				// This last branch serves only index 9, which needs bue and block 4 bit 5 (byte
				// 40).
				if (nIndex != 9)
					return 0;

				short anlage = *((short*)i + 26);
				if (!bue(i, anlage) || bqf(i, 5, ((byte*)i + 40)) == 0)
					return 0;

				return 1;
			}
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so the test is block 4 bit 3, or block 4 bit 20, or
		/// block 6 bit 3 together with bum. Any of these gives true only while block 3 bit 0 is
		/// clear. Bit 20 lies in the third byte of block 4.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buu(CObject5579_150* i, int anlage)
		{
			
			if (bqk(i, 4, 3) != 0 || bqk(i, 4, 20) != 0 || bqk(i, 6, 3) != 0 && bum(i, anlage))
			{
				if (bqk(i, 3, 0) == 0)
					return true;

				return false;
			}

			return false;
		}

		//-----------
		// 3 Zählwerke BEZ
		//------------
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buv(CObject5579_150* i, int anlage)
		{
			// Needs all four: block 6 bit 3 set, block 6 bit 2 set, block 6 bit 11 clear and block
			// 3 bit 0 clear.
			if (bqk(i, 6, 3) != 0 && bqk(i, 6, 2) != 0 && bqk(i, 6, 11) == 0 && bqk(i, 3, 0) == 0)
				return true;

			return false;
			
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buw(CObject5579_150* i, int anlage)
		{
			// buw and bux follow buv for blocks 5 and 7, but accept bit 2 from either block 6 or
			// block 5.
			if (bqk(i, 5, 3) != 0 && (bqk(i, 6, 2) != 0 || bqk(i, 5, 2) != 0) && bqk(i, 5, 11) == 0 && bqk(i, 3, 0) == 0)
				return true;

			return false;
		
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bux(CObject5579_150* i, int anlage)
		{
			if (bqk(i, 7, 3) != 0 && (bqk(i, 6, 2) != 0 || bqk(i, 5, 2) != 0) && bqk(i, 7, 11) == 0 && bqk(i, 3, 0) == 0)
				return true;

			return false;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool buy(CObject5579_150* i, int anlage)
		{
			// buy, buz and bva drop the bit-2 condition and check blocks 6, 5 and 7 respectively.
			if (bqk(i, 6, 3) != 0 && bqk(i, 6, 11) == 0 && bqk(i, 3, 0) == 0)
				return true;

			return false;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool buz(CObject5579_150* i, int anlage)
		{
			if (bqk(i, 5, 3) != 0 && bqk(i, 5, 11) == 0 && bqk(i, 3, 0) == 0)
				return true;

			return false;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bva(CObject5579_150* i, int anlage)
		{
			if (bqk(i, 7, 3) != 0 && bqk(i, 7, 11) == 0 && bqk(i, 3, 0) == 0)
				return true;

			return false;
		}
	}
