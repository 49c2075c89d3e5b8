/*
 * Serializes FeedbackSettings to XML and back with hand-written XmlSerializationWriter and
 * XmlSerializationReader subclasses. The root element is FeedbackSettings in one fixed namespace,
 * with Name, Mail and Type children, and Type is written as an integer. XmlSerializer1 connects
 * the reader and writer to XmlSerializer's factory methods, and FeedbackSettingsSerializer routes
 * Serialize and Deserialize to the entry methods Write3 and Read3. XmlSerializerContract offers
 * the same pieces through the lookup tables of XmlSerializerImplementation. The reader only works
 * after InitIDs has atomized its names in the reader's NameTable.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using Shared.ProxyClient;

namespace Shared.FeedbackClient.XML {
    public class XmlSerializationWriterFeedbackSettings : XmlSerializationWriter {

        /// <summary>
        /// Entry point. It starts the document and writes a null argument as an empty
        /// FeedbackSettings element. Reading that element back gives a FeedbackSettings with
        /// default values, not null.
        /// </summary>
        public void Write3_FeedbackSettings(object o) {
            base.WriteStartDocument();
            if (o == null) {
                base.WriteEmptyTag(@"FeedbackSettings", @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE");
                return;
            }
            TopLevelElement();
            Write2_FeedbackSettings(@"FeedbackSettings", @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE", ((FeedbackSettings)o), false, false);
        }

        private void Write2_FeedbackSettings(string n, string ns, FeedbackSettings o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) base.WriteNullTagLiteral(n, ns);
                return;
            }
            // When needType is false, only the exact FeedbackSettings type is accepted. An
            // instance of a subclass throws instead of being written without its extra members.
            if (!needType) {
                System.Type t = o.GetType();
                if (t == typeof(FeedbackSettings)) {
                }
                else {
                    throw base.CreateUnknownTypeException(o);
                }
            }

			base.WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(null, @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE");
			base.WriteElementString(@"Name", @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE", ((System.String)o.Name));
			base.WriteElementString(@"Mail", @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE", ((System.String)o.Mail));
			// Type is cast to Int32 and written raw through XmlConvert, so a value of 2 becomes
			// <Type>2</Type>. The reader parses it back with XmlConvert.ToInt32.
			base.WriteElementStringRaw(@"Type", @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.Type)));
			base.WriteEndElement(o);
		}

		protected override void InitCallbacks() {
		}
	}

	public class XmlSerializationReaderFeedbackSettings : XmlSerializationReader {

		/// <summary>
		/// If the reader is not on an element, the node goes to UnknownNode and null is returned.
		/// An element with another name or namespace throws.
		/// </summary>
		public object Read3_FeedbackSettings() {
			object o = null;
			Reader.MoveToContent();
			if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
				// Names are compared by reference. This works because InitIDs stored the
				// NameTable's atomized strings, and the reader returns those same instances for
				// matching names.
				if (((object) Reader.LocalName == (object)id1_FeedbackSettings) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
					o = Read2_FeedbackSettings(false, true);
				}
				else {
					throw CreateUnknownNodeException();
				}
			}
			else {
				UnknownNode(null, @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE:FeedbackSettings");
			}
			return (object)o;
		}

		private FeedbackSettings Read2_FeedbackSettings(bool isNullable, bool checkType) {
			// When checkType is set, any xsi:type attribute is read. A type whose name and
			// namespace differ from id3_Item and id2_Item throws before an object is created.
			System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			bool isNull = false;
			if (isNullable) isNull = ReadNull();

			if (checkType && !(xsiType == null)) {
				if (((object) xsiType.Name != (object)id3_Item) || ((object) xsiType.Namespace != (object)id2_Item))
					throw CreateUnknownTypeException(xsiType);
			}
			if (isNull) return null;
			FeedbackSettings o;
			try {
				// Including NonPublic in the binding flags lets a non-public parameterless
				// constructor be used too. A missing constructor or a security refusal becomes the
				// serializer's own exception.
				o = (FeedbackSettings)System.Activator.CreateInstance(typeof(FeedbackSettings), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null);
			}
			catch (System.MissingMethodException) {
				throw CreateInaccessibleConstructorException("Shared.FeedbackClient.XML.Mail.FeedbackSettings");
			}
			catch (System.Security.SecurityException) {
				throw CreateCtorHasSecurityException("Shared.FeedbackClient.XML.Mail.FeedbackSettings");
			}

            // One flag per child element: index 0 is Name, 1 is Mail and 2 is Type. A repeated
            // element finds its flag already set and goes to UnknownNode, so the first occurrence
            // wins. The order of the children doesn't matter.
            bool[] paramsRead = new bool[3];
			// Every attribute except namespace declarations goes to UnknownNode, and none is
			// mapped to a property.
			while (Reader.MoveToNextAttribute()) {
				if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
				}
			}
			Reader.MoveToElement();
			// An empty <FeedbackSettings/> returns the new object with its defaults. Skip moves
			// the reader past the element.
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return o;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();

			// CheckReaderCount uses these counters to confirm from time to time that the reader
			// has moved on. It throws if the reader has not, which prevents an endless loop.
			int whileIterations0 = 0;
			int readerCount0 = ReaderCount;
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id4_Name) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						{
							o.Name = Reader.ReadElementString();
						}
						paramsRead[0] = true;
					}
					else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id5_Mail) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						{
							o.Mail = Reader.ReadElementString();
						}
						paramsRead[1] = true;
					}
					else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id6_Type) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						{
							// XmlConvert.ToInt32 throws FormatException for text such as "abc" and
							// OverflowException for values outside Int32.
							o.Type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						}
						paramsRead[2] = true;
					}
					else {
						UnknownNode(o, @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE:Name, http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE:Mail, http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE:Type");
					}
				}
				else {
					UnknownNode(o, @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE:Name, http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE:Mail, http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE:Type");
				}
				Reader.MoveToContent();
				CheckReaderCount(ref whileIterations0, ref readerCount0);
			}
			// Consumes the closing tag so the caller's reader ends up after the element.
			ReadEndElement();
			return o;
		}

		protected override void InitCallbacks() {
		}

        /// <summary>
        /// XmlSerializer calls this while setting up the reader, before any Read method runs. Each
        /// name is added to the reader's NameTable, and the returned instance is kept for the
        /// reference comparisons above.
        /// </summary>
        protected override void InitIDs() {
            id4_Name = Reader.NameTable.Add(@"Name");
            id3_Item = Reader.NameTable.Add(@"");
            id5_Mail = Reader.NameTable.Add(@"Mail");
            id2_Item = Reader.NameTable.Add(@"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE");
            id6_Type = Reader.NameTable.Add(@"Type");
            id1_FeedbackSettings = Reader.NameTable.Add(@"FeedbackSettings");
        }
        string id4_Name;
        string id3_Item;
        string id5_Mail;
        string id2_Item;
        string id6_Type;
        string id1_FeedbackSettings;
    }

    /// <summary>
    /// XmlSerializer calls these overrides to get the reader and writer it drives for
    /// FeedbackSettings.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer { 
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderFeedbackSettings();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterFeedbackSettings();
        }
    }

    public sealed class FeedbackSettingsSerializer : XmlSerializer1 {

        /// <summary>
        /// Only a start element named FeedbackSettings in the contract namespace qualifies.
        /// IsStartElement moves to content first, so leading whitespace or comments are skipped.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"FeedbackSettings", @"http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE");
        }

        /// <summary>
        /// The cast holds because CreateWriter in XmlSerializer1 always returns this writer type,
        /// and the same applies to the reader below.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterFeedbackSettings)writer).Write3_FeedbackSettings(objectToSerialize);
        }

        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderFeedbackSettings)reader).Read3_FeedbackSettings();
        }
    }

    /// <summary>
    /// Lets XmlSerializer find this code. Each table maps a type-and-namespace key to an entry
    /// method name or to a ready serializer. Reader and Writer return a new instance on every
    /// access.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        public override System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderFeedbackSettings(); } }
        public override System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterFeedbackSettings(); } }

        System.Collections.Hashtable readMethods = null;
        public override System.Collections.Hashtable ReadMethods {
            get {
                // Built lazily once. The table is filled in a local and assigned only if the field
                // is still null, so concurrent first calls at worst build it twice, and every
                // caller sees a complete table.
                if (readMethods == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"Shared.FeedbackClient.XML.SerializableFeedbackSettings:http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE"] = @"Read3_FeedbackSettings";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }

        System.Collections.Hashtable writeMethods = null;
        public override System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"Shared.FeedbackClient.XML.SerializableFeedbackSettings:http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE"] = @"Write3_FeedbackSettings";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }

        System.Collections.Hashtable typedSerializers = null;
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add(@"Shared.FeedbackClient.XML.SerializableFeedbackSettings:http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE", new FeedbackSettingsSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }

        /// <summary>
        /// Matches the exact type only. A subclass of FeedbackSettings gets false here and null
        /// from GetSerializer.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(FeedbackSettings)) return true;
            return false;
        }

        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(FeedbackSettings)) return new FeedbackSettingsSerializer();
            return null;
        }
    }
}
