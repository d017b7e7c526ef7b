/*
 * A parameterless exception type, so callers can catch it separately.
 */
using System;

namespace IXRIRIO.ProductAuthorization
{

	public class CIllegalDeleteCodeException:Exception
	{
		public CIllegalDeleteCodeException():base()
		{
		}
	}
}
