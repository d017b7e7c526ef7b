/*
 * Turns a frame into an indented UTF-8 XML document and parses such a document back into the base
 * formatter's fields: the stream type, an array of acknowledgements and a collection of named data
 * nodes. read and write wrap the byte buffer in a MemoryStream and pass it to readXML or writeXml.
 * The reader moves through the document with a fixed sequence of Read calls, so it depends on the
 * exact element order that writeXml produces. Each value's text passes through CXmlDataNode.encode
 * and decode, and createNode returns that same node type, which writeXml's loop casts every data
 * node to.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;
using IXRIRIO.allSbcModules;

namespace IXRIRIO.SbcXML {

  // ###############################
  // ### class CXmlFormatter ###
  // ###############################
  public class CXmlFormatter :  CFormatter {
    public CXmlFormatter() {}

    /// <summary>
    /// überschreibt die Methode zum lesen aus einem byte-Bufer
    /// Ersetzt Methode in sbc2XMLFrameFormatter.cs
    /// </summary>
    /// <param name="a_Frame"></param>
    public override void read(byte[] a_Frame) {
      MemoryStream mStream = new MemoryStream(a_Frame);
      XmlTextReader xmlReader = new XmlTextReader(mStream);
      // Whitespace nodes must be skipped because readXML counts its Read calls. Indentation text
      // between elements would shift every step. DTD processing is prohibited.
      xmlReader.WhitespaceHandling = WhitespaceHandling.None;
      xmlReader.DtdProcessing = DtdProcessing.Prohibit;
      readXML(xmlReader);
      xmlReader.Close();
    }

    /// <summary>
    /// Überschreibt die Methode zum erzeugen eines Datafames im byte-bufer
    /// ersetzt Methode in sbc2XMLFrameFormatter.cs
    /// </summary>
    public override byte[] write() {
      MemoryStream mStream = new MemoryStream();
      // UTF8Encoding(false) writes no byte order mark, so the buffer starts directly with the XML
      // declaration.
      XmlTextWriter xmlWriter = new XmlTextWriter(mStream, new UTF8Encoding(false));
      xmlWriter.Formatting    = Formatting.Indented;
      xmlWriter.Indentation   = 4;
      xmlWriter.IndentChar    = ' ';

      writeXml(xmlWriter);
      // Flushing first makes Length include everything written. Setting Capacity to Length then
      // makes GetBuffer return an array of exactly that size instead of the larger internal
      // buffer.
      xmlWriter.Flush();
      mStream.Capacity = (int)mStream.Length;
      xmlWriter.Close();
      return mStream.GetBuffer();
    }
    /// <summary>
    /// Liest das XML-Dokument ein
    /// ersetzt Methode in sbc2XMLFrameFormatter.cs
    /// </summary>
    /// <param name="a_xmlReader"></param>
    private void readXML(XmlTextReader a_xmlReader){
      // Each Read steps over one node in the order that writeXml emits them, so StreamType must
      // come right after Frame, and its text is taken from the fourth node.
      a_xmlReader.Read();    // <?xml ... ?>
      a_xmlReader.Read();    // <Frame>
      a_xmlReader.Read();    // <StreamType>
      a_xmlReader.Read();    // text
      base.streamType = a_xmlReader.Value;
      a_xmlReader.Read();    // </StreamType>

      while ( a_xmlReader.Read() ){
        // Ack and Data sections are parsed in whatever order they appear. Any other node, such as
        // the closing Frame, ends parsing.
        switch ( System.Xml.XmlConvert.DecodeName(a_xmlReader.Name) ){
          case "Ack": readAck( a_xmlReader ); break;
          case "Data": readData( a_xmlReader ); break;
          default: return;
        }
      }
    }

    private void readAck( XmlTextReader a_xmlReader ){
      System.Collections.ArrayList ackColl = new System.Collections.ArrayList();
      while (true){
        // Stream entries are read until a node appears that is not an opening Stream element,
        // normally the closing Ack. Each entry expects Nr and then Count, each holding integer
        // text.
        a_xmlReader.Read();   // <Stream>
        if (System.Xml.XmlConvert.DecodeName(a_xmlReader.Name) != "Stream" || 
            a_xmlReader.NodeType != System.Xml.XmlNodeType.Element ) break;
        a_xmlReader.Read();   //<Nr>
        a_xmlReader.Read();   //value
        int iStream = Int32.Parse(a_xmlReader.Value);
        a_xmlReader.Read();   //</Nr>
        a_xmlReader.Read();   //<Count>
        a_xmlReader.Read();   //value 
        int iCount = Int32.Parse(a_xmlReader.Value);
        a_xmlReader.Read();   //</Count>
        a_xmlReader.Read();   //</Stream>
        ackColl.Add( new CAck(iStream, iCount) );
      }
      // The collected entries replace base.ack, so an Ack element holding no Stream entries yields
      // an empty array.
      base.ack = (CAck[]) ackColl.ToArray( typeof( CAck ) );
    }
    
    private void readData( XmlTextReader a_xmlReader ){
      base.data = new CDataNodeCollection();

      while (true) {
        // Each pass starts on an item element named after its node, or on the closing Data element
        // that ends the loop.
        a_xmlReader.Read();

        if (a_xmlReader.NodeType == System.Xml.XmlNodeType.EndElement &&
            System.Xml.XmlConvert.DecodeName(a_xmlReader.Name) == "Data") break;

        CXmlDataNode dataNode = new CXmlDataNode();
        dataNode.name = System.Xml.XmlConvert.DecodeName(a_xmlReader.Name);
        a_xmlReader.Read();   //<Type>
        a_xmlReader.Read();   //value
        string strType = a_xmlReader.Value;
        a_xmlReader.Read();   //</Type>
        a_xmlReader.Read();   //<Value>
        a_xmlReader.Read();   //value

        if ( a_xmlReader.NodeType == System.Xml.XmlNodeType.Text ){
          // The type text is qualified with "System." so that a name such as "Int32[]" resolves to
          // System.Int32[], matching the objectType.Name that writeXml wrote.
          dataNode.decode( a_xmlReader.Value, System.Type.GetType( "System." + strType) );
          a_xmlReader.Read();   //</Value>
          a_xmlReader.Read();   //</Item>
        } else {
          // A Value with no text node is decoded as an empty string, which gives an empty array
          // for array types and an empty string for String.
          dataNode.decode( "", System.Type.GetType( "System." + strType) );
        }
        
        base.data.Add( (CDataNode)dataNode);
      }
      // This step moves past the closing Frame, so the following Read in readXML finds no further
      // node.
      a_xmlReader.Read();   //</Frame>
    }

    /// <summary>
    /// Überschreibt die Methode zum XML-Dokument aufbauen
    /// ersetzt Methode in sbc2XMLFrameFormatter.cs
    /// </summary>
    /// <param name="a_xmlWriter"></param>
    private void writeXml(XmlTextWriter a_xmlWriter ){
      a_xmlWriter.WriteStartDocument();
      a_xmlWriter.WriteStartElement( System.Xml.XmlConvert.EncodeName("Frame") );
      a_xmlWriter.WriteElementString( System.Xml.XmlConvert.EncodeName("StreamType"), base.streamType );
      // Ack and Data elements are omitted when they have no entries. base.ack must still be an
      // array, even if empty, for Length to be read.
      if ( base.ack.Length > 0 ){
        a_xmlWriter.WriteStartElement( System.Xml.XmlConvert.EncodeName("Ack") );
        foreach ( CAck ack in base.ack ){
          a_xmlWriter.WriteStartElement( System.Xml.XmlConvert.EncodeName("Stream") );
          a_xmlWriter.WriteElementString( System.Xml.XmlConvert.EncodeName("Nr"), ack.stream.ToString() );
          a_xmlWriter.WriteElementString( System.Xml.XmlConvert.EncodeName("Count"), ack.unsendCount.ToString() );          
          a_xmlWriter.WriteEndElement();
        }
        a_xmlWriter.WriteEndElement();
      }
      if ( data.Count > 0 ) {
        a_xmlWriter.WriteStartElement( System.Xml.XmlConvert.EncodeName("Data") );
        foreach( CXmlDataNode dataNode in data ){
          // EncodeName escapes characters in a node name that are not valid in an XML name, and
          // readData reverses this with DecodeName.
          a_xmlWriter.WriteStartElement( System.Xml.XmlConvert.EncodeName(dataNode.name) );
          a_xmlWriter.WriteElementString( "Type", dataNode.objectType.Name );
          a_xmlWriter.WriteElementString( "Value", dataNode.encode().ToString());
          a_xmlWriter.WriteEndElement();
        }
        a_xmlWriter.WriteEndElement();
      }
      a_xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Überschreibt die Methode zum erzeugen einer Data-Node
    /// </summary>
    public override CDataNode createNode() {
      // Nodes created through this formatter use the XML text encoding above, and writeXml's cast
      // to CXmlDataNode needs that type.
      return new CXmlDataNode();
    }
  }
}
