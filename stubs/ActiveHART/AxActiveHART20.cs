/*
 * Stand-in for the aximp wrapper class AxActiveHART20 (AxInterop.WeltaVik) of the third-party HART
 * ActiveX control "ActiveHART20", and for the control behind it: a HART master on a HART modem at COM
 * port cComPort, with the members 023 uses. Setting cComState opens (1) or closes (0) the port;
 * cComError tells whether it opened. Writing cDoCommand sends the command as a short frame (cNoPreambles
 * preambles, address 0x80 | cPollAddress, the xReqLen request bytes written through the x-accessors)
 * to the simulated field device on the loop (CHartDevice.Loop); the answer's response code and device
 * status go to cResponse1 and cResponse2, its data to the buffer the x-accessors read at xOffset and
 * the p-fields of commands 0/11, 1, 2, 3, 12, 13, 14 and 15. The outcome comes as the Result event
 * (iResult 1 answer, 2 no answer from the device), fired through the control's event sink (the
 * multicaster) from the control's message queue, as an ActiveX control raises its events: it arrives
 * while the caller pumps messages. The frame analyser (cFrameAlyst) and the Busy, Notify,
 * FrameAlystEnd and xPropertyChanged events are not simulated. OcxState is kept, not read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWeltaVik
{
    public class AxActiveHART20 : Control, ISupportInitialize
    {
        private const short HAVE_RESPONSE = 1;
        private const short NO_DEVICE_RESPONSE = 2;

        private static readonly Dictionary<int, string> VENDORS = new Dictionary<int, string> { { 0x60, "IXRIRIO" } };
        private static readonly Dictionary<int, string> UNITS = new Dictionary<int, string>
        {
            { 7, "bar" }, { 12, "kPa" }, { 32, "degC" }, { 33, "degF" }, { 39, "mA" }, { 45, "m" }, { 47, "in" }, { 48, "cm" }, { 49, "mm" }, { 57, "%" }
        };

        private readonly AxActiveHART20EventMulticaster eventMulticaster;
        private readonly byte[] m_request = new byte[256];
        private byte[] m_response = new byte[0];
        private readonly Dictionary<int, byte[]> m_parsed = new Dictionary<int, byte[]>();
        private short m_nComState;
        private short m_nComError;
        private short m_nDoCommand;
        private short m_nResponse1;
        private short m_nResponse2;

        public event _DActiveHART20Events_NotifyEventHandler Notify;
        public event EventHandler FrameAlystEnd;
        public event _DActiveHART20Events_BusyEventHandler Busy;
        public event _DActiveHART20Events_ResultEventHandler Result;
        public event EventHandler xPropertyChanged;

        public AxActiveHART20()
        {
            eventMulticaster = new AxActiveHART20EventMulticaster(this);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public AxHost.State OcxState { get; set; }

        internal void RaiseOnNotify(object sender, _DActiveHART20Events_NotifyEvent e) { if (Notify != null) Notify(sender, e); }
        internal void RaiseOnFrameAlystEnd(object sender, EventArgs e) { if (FrameAlystEnd != null) FrameAlystEnd(sender, e); }
        internal void RaiseOnBusy(object sender, _DActiveHART20Events_BusyEvent e) { if (Busy != null) Busy(sender, e); }
        internal void RaiseOnResult(object sender, _DActiveHART20Events_ResultEvent e) { if (Result != null) Result(sender, e); }
        internal void RaiseOnxPropertyChanged(object sender, EventArgs e) { if (xPropertyChanged != null) xPropertyChanged(sender, e); }

        // ---- control ----
        public short cAction { get; set; }
        public short cAddrMode { get; set; }
        public short cComMode { get; set; }
        public short cComPort { get; set; } = 1;
        public short cFrameAlyst { get; set; }
        public short cNoPreambles { get; set; } = 5;
        public short cNoRetries { get; set; } = 2;
        public short cPollAddress { get; set; }
        public short cComError { get { return m_nComError; } }
        public short cResponse1 { get { return m_nResponse1; } }
        public short cResponse2 { get { return m_nResponse2; } }

        public short cComState
        {
            get { return m_nComState; }
            set
            {
                m_nComError = (short)(value != 0 && (cComPort < 1 || cComPort > 255) ? 1 : 0);
                m_nComState = m_nComError == 0 ? value : (short)0;
            }
        }

        public short cDoCommand
        {
            get { return m_nDoCommand; }
            set
            {
                m_nDoCommand = value;
                if (m_nComState == 0) return;
                short nResult = transaction((byte)value) ? HAVE_RESPONSE : NO_DEVICE_RESPONSE;
                if (!IsHandleCreated) CreateHandle();
                BeginInvoke(new MethodInvoker(delegate
                {
                    short nAction = cAction, nCommand = value;
                    eventMulticaster.Result(ref nAction, ref nCommand, ref nResult);
                }));
            }
        }

        private bool transaction(byte a_nCommand)
        {
            List<byte> frame = new List<byte>();
            for (int i = 0; i < cNoPreambles; i++) frame.Add(0xFF);
            frame.AddRange(new byte[] { 0x02, (byte)(0x80 | (cPollAddress & 0x0F)), a_nCommand, (byte)xReqLen });
            for (int i = 0; i < xReqLen; i++) frame.Add(m_request[i]);
            frame.Add(CHartDevice.checksum(frame.ToArray(), cNoPreambles, frame.Count));

            byte[] answer = CHartDevice.Loop.answer(frame.ToArray());
            if (answer == null) return false;
            int nStart = Array.IndexOf(answer, (byte)0x06);
            m_nResponse1 = answer[nStart + 4];
            m_nResponse2 = answer[nStart + 5];
            m_response = new byte[answer[nStart + 3] - 2];
            Array.Copy(answer, nStart + 6, m_response, 0, m_response.Length);
            if (m_response.Length > 0) m_parsed[a_nCommand == 11 ? 0 : a_nCommand] = m_response;
            return true;
        }

        // ---- request and response buffer ----
        public short xOffset { get; set; }
        public short xReqLen { get; set; }
        public short xPackedASCIILen { get; set; }
        public short xStringLen { get; set; }

        // a big-endian number; bytes past the end count as 0
        private static int bigEndian(byte[] a_data, int a_nOffset, int a_nBytes)
        {
            int nValue = 0;
            for (int i = a_nOffset; i < a_nOffset + a_nBytes; i++) nValue = (nValue << 8) | (i < a_data.Length ? a_data[i] : 0);
            return nValue;
        }

        private int response(int a_nOffset, int a_nBytes)
        {
            return bigEndian(m_response, a_nOffset, a_nBytes);
        }

        private void request(int a_nValue, int a_nBytes)
        {
            for (int i = 0; i < a_nBytes; i++) m_request[xOffset + i] = (byte)(a_nValue >> (8 * (a_nBytes - 1 - i)));
        }

        public short xInt8 { get { return (short)response(xOffset, 1); } set { request(value, 1); } }
        public short xInt16 { get { return (short)response(xOffset, 2); } set { request(value, 2); } }
        public int xInt24 { get { return response(xOffset, 3); } set { request(value, 3); } }
        public int xInt32 { get { return response(xOffset, 4); } }
        public float xFloat
        {
            get { return BitConverter.ToSingle(BitConverter.GetBytes(response(xOffset, 4)), 0); }
            set { request(BitConverter.ToInt32(BitConverter.GetBytes(value), 0), 4); }
        }
        public string xPackedASCII
        {
            get { return CHartDevice.unpack(m_response, xOffset, xPackedASCIILen); }
            set { CHartDevice.pack(value, xPackedASCIILen).CopyTo(m_request, xOffset); }
        }
        public string xString
        {
            get
            {
                char[] chars = new char[xStringLen];
                for (int i = 0; i < chars.Length; i++) chars[i] = (char)response(xOffset + i, 1);
                return new string(chars);
            }
        }
        public string xUnitString { get { return unit(response(xOffset, 1)); } }

        // ---- parsed responses of the universal commands ----
        private byte[] parsedData(int a_nCommand)
        {
            byte[] data;
            return m_parsed.TryGetValue(a_nCommand, out data) ? data : new byte[0];
        }

        private int parsed(int a_nCommand, int a_nOffset, int a_nBytes)
        {
            return bigEndian(parsedData(a_nCommand), a_nOffset, a_nBytes);
        }

        private float parsedFloat(int a_nCommand, int a_nOffset)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(parsed(a_nCommand, a_nOffset, 4)), 0);
        }

        private string parsedText(int a_nCommand, int a_nOffset, int a_nBytes)
        {
            return CHartDevice.unpack(parsedData(a_nCommand), a_nOffset, a_nBytes);
        }

        private static string unit(int a_nCode)
        {
            string strUnit;
            return UNITS.TryGetValue(a_nCode, out strUnit) ? strUnit : "";
        }

        public short p00VendorID { get { return (short)parsed(0, 1, 1); } }
        public string p00sVendor { get { string s; return VENDORS.TryGetValue(p00VendorID, out s) ? s : ""; } }
        public short p00DeviceID { get { return (short)parsed(0, 2, 1); } }
        public short p00DevRev { get { return (short)parsed(0, 5, 1); } }
        public short p00SoftwRev { get { return (short)parsed(0, 6, 1); } }
        public short p00HardwRev { get { return (short)(parsed(0, 7, 1) >> 3); } }
        public short p00HartFlags { get { return (short)parsed(0, 8, 1); } }
        public int p00DeviceNumber { get { return parsed(0, 9, 3); } }

        public short p01PvUnit { get { return (short)parsed(1, 0, 1); } }
        public string p01sPvUnit { get { return unit(p01PvUnit); } }
        public float p01Pv { get { return parsedFloat(1, 1); } }

        public float p02Current { get { return parsedFloat(2, 0); } }
        public float p02Percent { get { return parsedFloat(2, 4); } }

        public short p03Pv1Unit { get { return (short)parsed(3, 4, 1); } }
        public float p03Pv1 { get { return parsedFloat(3, 5); } }
        public short p03Pv2Unit { get { return (short)parsed(3, 9, 1); } }
        public float p03Pv2 { get { return parsedFloat(3, 10); } }
        public short p03Pv3Unit { get { return (short)parsed(3, 14, 1); } }
        public float p03Pv3 { get { return parsedFloat(3, 15); } }
        public short p03Pv4Unit { get { return (short)parsed(3, 19, 1); } }
        public float p03Pv4 { get { return parsedFloat(3, 20); } }
        public string p03sPv1Unit { get { return unit(p03Pv1Unit); } }
        public string p03sPv2Unit { get { return unit(p03Pv2Unit); } }
        public string p03sPv3Unit { get { return unit(p03Pv3Unit); } }
        public string p03sPv4Unit { get { return unit(p03Pv4Unit); } }

        public string p12Message { get { return parsedText(12, 0, 24); } }

        public string p13TagName { get { return parsedText(13, 0, 6); } }
        public string p13Descriptor { get { return parsedText(13, 6, 12); } }
        public short p13DateDay { get { return (short)parsed(13, 18, 1); } }
        public short p13DateMonth { get { return (short)parsed(13, 19, 1); } }
        public short p13DateYear { get { return (short)parsed(13, 20, 1); } }

        public int p14SensSerNum { get { return parsed(14, 0, 3); } }
        public short p14SensLimUnit { get { return (short)parsed(14, 3, 1); } }
        public string p14sSensLimUnit { get { return unit(p14SensLimUnit); } }
        public float p14UpSensLimit { get { return parsedFloat(14, 4); } }
        public float p14LoSensLimit { get { return parsedFloat(14, 8); } }
        public float p14MinSpan { get { return parsedFloat(14, 12); } }

        public short p15AlmSelCode { get { return (short)parsed(15, 0, 1); } }
        public short p15XferFuncCode { get { return (short)parsed(15, 1, 1); } }
        public short p15RangeUnit { get { return (short)parsed(15, 2, 1); } }
        public string p15sRangeUnit { get { return unit(p15RangeUnit); } }
        public float p15UpRange { get { return parsedFloat(15, 3); } }
        public float p15LoRange { get { return parsedFloat(15, 7); } }
        public float p15Damping { get { return parsedFloat(15, 11); } }
        public short p15WriteProtCode { get { return (short)parsed(15, 15, 1); } }
        public short p15LabDistCode { get { return (short)parsed(15, 16, 1); } }
    }
}
