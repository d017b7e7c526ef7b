/*
 * Command code 7 with no overrides of send or read, so the base class alone handles the exchange.
 */
using System;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
	/// <summary>
	/// Class for the readCyclicUnregisterAll command.
	/// </summary>
	internal class COMMAND_readCyclicUnregisterAll: CProtocolAdapterCommand
	{
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 7;				 
			}
		}
		protected override int readTimeout
		{
			get
			{
				// Int32.MaxValue in place of the adapter's normal timeout, as other unregister
				// commands here use.
				return System.Int32.MaxValue;	
			}
		}
		#endregion
	}
}
