using System.Runtime.InteropServices;

namespace IXRIRIO.Zenvitec373X_CS
{
	/// <summary>
	/// PInvoker for MATRIX USB dongle
	/// </summary>
	static class CMatrixPInvoke
	{
		/// <summary>
		/// Init Matrix API
		/// </summary>
		[DllImport("matrix32.dll")]
		internal static extern short Init_MatrixAPI(); 
		/// <summary>
		/// Release Matrix API
		/// </summary>
		[DllImport("matrix32.dll")]
		internal static extern short Release_MatrixAPI();
		/// <summary>
		/// Count of connected dongles
		/// </summary>
		/// <param name="a_nPort">same as created in MatrixAdmin 85</param>
		[DllImport("matrix32.dll")]
		internal static extern short Dongle_Count(short a_nPort);
		/// <summary>
		/// Read Data of dongle
		/// </summary>
		/// <param name="a_nUserCode">is the same number for walid Ixririo 374X software</param>
		/// <param name="a_nData">two intergers: 3730 for validation and count of avalible users </param>
		/// <param name="a_nCount">must be 2</param>
		/// <param name="a_nDongleNr">0 or more</param>
		/// <param name="a_nPortNr">same as created in MatrixAdmin 85</param>
		[DllImport("matrix32.dll")]
		internal static extern short Dongle_ReadData(int a_nUserCode, [In, Out]int[] a_nData, short a_nCount, short a_nDongleNr, short a_nPortNr);
		/// <summary>
		/// Write Data fo dongle
		/// </summary>
		/// <param name="a_nUserCode">is the same number for walid Ixririo 374X software</param>
		/// <param name="a_nData">two intergers: 3730 for validation and count of avalible users </param>
		/// <param name="a_nCount">must be 2</param>
		/// <param name="a_nDongleNr">0 or more</param>
		/// <param name="a_nPortNr">same as created in MatrixAdmin 85</param>
		[DllImport("matrix32.dll")]
		internal static extern short Dongle_WriteData(int a_nUserCode, [Out]int[] a_nData, short a_nCount, short a_nDongleNr, short a_nPortNr);
	}
}
