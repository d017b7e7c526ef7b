using System;

namespace IXRIRIO.SdcCOMInterface
{
	/// <summary>
	/// Bits of the status byte that a read or write of an item returns (bits 0-5; bit 6 and 7 are
	/// the read's new-value and request-completed flags, which the GUI components mask off).
	/// The values follow the status the server and the SCMs set: bit 0 says that a result with an
	/// error is there, then not connected (no protocol), timeout, bit 3, write protected (read only)
	/// and busy (not saved).
	/// </summary>
	[Flags]
	public enum ESdcItemErrorBits : byte
	{
		NoError = 0x00,
		Ready = 0x01,
		NoProtocol = 0x02,
		TimeOut = 0x04,
		Parity = 0x08,
		ReadOnly = 0x10,
		NotSaved = 0x20
	}
}
