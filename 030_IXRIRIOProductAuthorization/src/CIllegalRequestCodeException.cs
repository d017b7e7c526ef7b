/*
 * Two exception types without parameters signal a malformed request code or activation code.
 */
namespace IXRIRIO.ProductAuthorization
{
    public class CIllegalRequestCodeException : System.Exception
    {
        public CIllegalRequestCodeException() : base()
        {
        }
    }

    public class CIllegalActivationCodeException : System.Exception
    {
        public CIllegalActivationCodeException() : base()
        {
        }
    }
}
