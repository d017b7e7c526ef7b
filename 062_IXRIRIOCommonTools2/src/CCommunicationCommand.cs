/*
 * Holds one communication command as four independent read/write properties: a text, a command
 * string, a one-character type and a data string, with no checks or conversion on assignment.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using IXRIRIO.DeviceModule;

namespace IXRIRIO.CommonTools2 {
    public class CCommunicationCommand {
        /// <summary>
        /// The string fields stay null until they are set, and each getter returns whatever was
        /// last stored.
        /// </summary>
        private string m_strText;
        private string m_strCommand;
        private char m_cType;
        private string m_strData;
        public string text {
            get {
                return m_strText;
            }
            set {
                m_strText = value;
            }
        }
        public string command {
            get {
                return m_strCommand;
            }
            set {
                m_strCommand = value;
            }
        }

        public string data {
            get {
                return m_strData;
            }
            set {
                m_strData = value;
            }
        }

        public char type {
            get {
                return m_cType;
            }
            set {
                m_cType = value;
            }
        }
    }
}
