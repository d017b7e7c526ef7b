using System;
using System.IO;
using System.Text;

namespace IXRIRIO.TurboDataSet {
  /// <summary>
  /// BinaryReader over the binary cache (UTF-8, 7-bit length prefixed strings as BinaryWriter writes them).
  /// With a_bCloseStream==false, Close() leaves the stream open: it is sought and read again for delay-loaded tables.
  /// </summary>
  internal class MyBinaryReader : BinaryReader {
    public MyBinaryReader(Stream a_Stream, bool a_bCloseStream)
      : base(a_Stream, new UTF8Encoding(), !a_bCloseStream) {
    }
  }
}
