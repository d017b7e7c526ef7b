/*
 * bundles a type code, a byte size and a must-write-zero flag.
 */
namespace IXRIRIO.SSPSCM_CS
{
	class Ttype 
	{
		public int type;
		public byte size;
		public bool bMustWriteZero;
	}
}
