/*
 * Hand-written XmlSerializer parts that turn a CompactUpdateResponse into XML in the update
 * service namespace and back. CompactUpdateResponseSerializer inherits CreateReader and
 * CreateWriter from XmlSerializer1, so the framework's Serialize and Deserialize calls reach the
 * writer's Write3 entry point or the reader's Read3 entry point. The writer emits the root and
 * then four child elements in a fixed order. The reader accepts those children in any order, each
 * at most once, and hands everything else to UnknownNode. It matches names by reference against
 * strings that InitIDs adds to the reader's name table, which the framework does before reading.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace Shared.UpdateClient.XML.CompactUpdateRespons {
    public class XmlSerializationWriterCompactUpdateResponse : System.Xml.Serialization.XmlSerializationWriter {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write3_CompactUpdateResponse(object o) {
            WriteStartDocument();
            // A null object still yields a document: an empty root tag with no children.
            if (o == null) {
                WriteEmptyTag("CompactUpdateResponse", "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE");
                return;
            }
            TopLevelElement();
            // needType is false, so a subclass of CompactUpdateResponse is rejected in Write2
            // instead of being written with an xsi:type.
            Write2_CompactUpdateResponse("CompactUpdateResponse", "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE", ((CompactUpdateResponse)(o)), false, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Write2_CompactUpdateResponse(string n, string ns, CompactUpdateResponse o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // Without an xsi:type only the exact class can be written, because a derived
            // instance's extra members would have no place in this fixed layout.
            if (!needType && o.GetType() != typeof(CompactUpdateResponse)) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(null, "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE");
            WriteElementString("ProductVersion", "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE", o.ProductVersion);
            // The int property is narrowed to Int16 here, matching the reader's
            // XmlConvert.ToInt16, so both sides treat the build as a value from -32768 to 32767.
            WriteElementStringRaw("ProductBuild", "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE", System.Xml.XmlConvert.ToString((System.Int16)(o.ProductBuild)));
            // FromDateTime formats the date as XML dateTime text, and ToDateTime in the reader
            // parses it back.
            WriteElementStringRaw("ReleaseDate", "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE", FromDateTime(o.ReleaseDate));
            WriteElementString("DownloadLink", "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE", o.DownloadLink);
            WriteEndElement(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitCallbacks() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlSerializationWriterCompactUpdateResponse()
        {
        }
    }

    public class XmlSerializationReaderCompactUpdateResponse : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Atomized names set in InitIDs; the reader casts them to object, so an equal string that
        /// came from somewhere other than the reader's name table would not match.
        /// </summary>
        private string id4_ProductVersion;
        private string id6_ReleaseDate;
        private string id1_CompactUpdateResponse;
        private string id5_ProductBuild;
        private string id3_Item;
        private string id7_DownloadLink;
        private string id2_Item;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Read3_CompactUpdateResponse() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object) Reader.LocalName == (object)id1_CompactUpdateResponse) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read2_CompactUpdateResponse(false, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @"http://www.update-service.example/SOFTWARE_UPDATE_SERVICE:CompactUpdateResponse");
            }
            return (object)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        CompactUpdateResponse Read2_CompactUpdateResponse(bool isNullable, bool checkType) {
            // Read3 passes checkType true, so an xsi:type on the root is accepted only if it is
            // absent or matches id3_Item in the service namespace, and any other type throws.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // Read3 passes isNullable false, so xsi:nil is never read and the result is never null
            // from this path.
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id3_Item && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                ;
            else
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            CompactUpdateResponse o = new CompactUpdateResponse();
            // One flag per child, in the order ProductVersion, ProductBuild, ReleaseDate and
            // DownloadLink. A second ProductBuild element fails its branch test and goes to
            // UnknownNode, so the first value is kept.
            bool[] paramsRead = new bool[4];
            // Every attribute on the root except namespace declarations is reported as unknown and
            // otherwise ignored.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            // An empty root yields an object with null strings, build 0 and DateTime.MinValue as
            // the release date.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            // The counters feed CheckReaderCount, which the framework uses to detect a loop pass
            // that did not advance the reader.
            int readerCount0 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id4_ProductVersion && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.ProductVersion = Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id5_ProductBuild && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        // Non-numeric text or text outside the Int16 range, for example "40000",
                        // throws here and aborts the whole read.
                        o.ProductBuild = System.Xml.XmlConvert.ToInt16(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id6_ReleaseDate && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.ReleaseDate = ToDateTime(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id7_DownloadLink && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.DownloadLink = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode(o, @"http://www.update-service.example/SOFTWARE_UPDATE_SERVICE:ProductVersion, http://www.update-service.example/SOFTWARE_UPDATE_SERVICE:ProductBuild, http://www.update-service.example/SOFTWARE_UPDATE_SERVICE:ReleaseDate, http://www.update-service.example/SOFTWARE_UPDATE_SERVICE:DownloadLink");
                    }
                }
                else {
                    UnknownNode(o, @"http://www.update-service.example/SOFTWARE_UPDATE_SERVICE:ProductVersion, http://www.update-service.example/SOFTWARE_UPDATE_SERVICE:ProductBuild, http://www.update-service.example/SOFTWARE_UPDATE_SERVICE:ReleaseDate, http://www.update-service.example/SOFTWARE_UPDATE_SERVICE:DownloadLink");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // This consumes the root's closing tag, so the reader ends positioned after the
            // response element.
            ReadEndElement();
            return o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitCallbacks() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitIDs() {
            this.id4_ProductVersion = Reader.NameTable.Add(@"ProductVersion");
            this.id6_ReleaseDate = Reader.NameTable.Add(@"ReleaseDate");
            this.id1_CompactUpdateResponse = Reader.NameTable.Add(@"CompactUpdateResponse");
            this.id5_ProductBuild = Reader.NameTable.Add(@"ProductBuild");
            this.id3_Item = Reader.NameTable.Add(@"");
            this.id7_DownloadLink = Reader.NameTable.Add(@"DownloadLink");
            this.id2_Item = Reader.NameTable.Add(@"http://www.update-service.example/SOFTWARE_UPDATE_SERVICE");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlSerializationReaderCompactUpdateResponse()
        {
        }
    }

    /// <summary>
    /// Binds both directions to the CompactUpdateResponse reader and writer, so any subclass
    /// serializes only that type.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderCompactUpdateResponse();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterCompactUpdateResponse();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected XmlSerializer1()
        {
        }
    }

    public sealed class CompactUpdateResponseSerializer : XmlSerializer1 {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Only a start element with this exact name and namespace counts as deserializable.
            return xmlReader.IsStartElement("CompactUpdateResponse", "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterCompactUpdateResponse)(writer)).Write3_CompactUpdateResponse(objectToSerialize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderCompactUpdateResponse)(reader)).Read3_CompactUpdateResponse();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompactUpdateResponseSerializer()
        {
        }
    }
}
