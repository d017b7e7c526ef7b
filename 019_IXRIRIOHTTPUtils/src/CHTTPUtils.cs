/*
 * Base for the request parser, the response parser and the answer builder, holding the version
 * flag and connection mode they share; these start as false and None.
 */
namespace IXRIRIO.HTTPUtils
{
    public class CHTTPUtils
    {
        private bool m_bHTTP1_1;
        private Connection m_Connection;

        public bool HTTP1_1
        {
            get { return m_bHTTP1_1; }
            set { m_bHTTP1_1 = value; }
        }

        public enum Connection
        {
            None,
            Keep_Alive,
            Close
        };

        public Connection connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        public enum HTTPCommands
        {
            GET,
            HEADER,
            PUT,
            POST
        };
    }
}
