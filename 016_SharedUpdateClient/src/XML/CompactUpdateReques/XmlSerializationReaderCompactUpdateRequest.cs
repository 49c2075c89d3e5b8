/*
 * Parses a CompactUpdateRequest XML document into an object. InitIDs first adds every expected
 * name to the reader's name table. Read3 then checks the root element and passes it to Read2,
 * which fills UUID, ProductId, ProductVersion and ProductBuild from child elements in any order.
 * Names are compared by reference, which works only because the name table hands back one shared
 * string instance per name.
 */
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Xml;

namespace Shared.UpdateClient.XML.CompactUpdateReques
{
	public class XmlSerializationReaderCompactUpdateRequest : global::System.Xml.Serialization.XmlSerializationReader
	{
		/// <summary>
		/// These name strings are set by InitIDs, and the read methods compare against them by
		/// reference, so they must come from this reader's own name table.
		/// </summary>
		private string id6_ProductVersion;

		private string id7_ProductBuild;

		private string id4_UUID;

		private string id3_Item;

		private string id5_ProductId;

		private string id1_CompactUpdateRequest;

		private string id2_Item;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Read3_CompactUpdateRequest()
		{
			object result = null;
			// Skips whitespace, comments and the declaration so the check below sees the root
			// node. A node that isn't an element goes to UnknownNode and the method returns null,
			// while an element with another name or namespace throws.
			base.Reader.MoveToContent();
			if (base.Reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				if ((object)base.Reader.LocalName == (object)id1_CompactUpdateRequest && (object)base.Reader.NamespaceURI == (object)id2_Item)
				{
					// The root is read as not nullable, but its xsi:type is checked.
					result = Read2_CompactUpdateRequest(false, true);
				}
				else
				{
					throw base.CreateUnknownNodeException();
				}
			}
			else
			{
				UnknownNode(null, global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1294));
			}
			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private CompactUpdateRequest Read2_CompactUpdateRequest(bool isNullable, bool checkType)
		{
			CompactUpdateRequest result = null;
			if (global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.ee2RJTFW8(16))
			{
				result.UUID = base.Reader.ReadElementString();
			}
			global::System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			bool isNull = false;
			if (isNullable)
			{
				isNull = ReadNull();
			}
			if (checkType && !(xsiType == null))
			{
				// A present xsi:type must match id3_Item and id2_Item by reference, or the read
				// fails with CreateUnknownTypeException.
				if ((object)xsiType.Name != (object)id3_Item || (object)xsiType.Namespace != (object)id2_Item)
				{
					throw CreateUnknownTypeException(xsiType);
				}
			}
			if (isNull)
			{
				return null;
			}
			result = new CompactUpdateRequest();
			// There is one flag per property, in the order UUID, ProductId, ProductVersion,
			// ProductBuild. A repeated element, such as a second UUID, fails its flag test and
			// goes to UnknownNode instead of overwriting the first value.
			bool[] paramsRead = new bool[4];
			// Any attribute other than a namespace declaration is reported as unknown, and
			// MoveToElement then returns the reader from the attributes to the element itself.
			while (base.Reader.MoveToNextAttribute())
			{
				if (!IsXmlnsAttribute(base.Reader.Name))
				{
					UnknownNode(result);
				}
			}
			base.Reader.MoveToElement();
			// An empty element such as a self-closing root yields an object with every property
			// left at its default.
			if (base.Reader.IsEmptyElement)
			{
				base.Reader.Skip();
				return result;
			}
			base.Reader.ReadStartElement();
			base.Reader.MoveToContent();
			int state = 0;
			// Each pass, CheckReaderCount compares this saved count with the reader's progress,
			// guarding against a pass that doesn't move the reader forward.
			int readerCount = ReaderCount;
			while (base.Reader.NodeType != global::System.Xml.XmlNodeType.EndElement && base.Reader.NodeType != global::System.Xml.XmlNodeType.None)
			{
				if (base.Reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && (object)base.Reader.LocalName == (object)id4_UUID && (object)base.Reader.NamespaceURI == (object)id2_Item)
					{
						result.UUID = base.Reader.ReadElementString();
						paramsRead[0] = true;
					}
					else if (!paramsRead[1] && (object)base.Reader.LocalName == (object)id5_ProductId && (object)base.Reader.NamespaceURI == (object)id2_Item)
					{
						result.ProductId = base.Reader.ReadElementString();
						paramsRead[1] = true;
					}
					else if (!paramsRead[2] && (object)base.Reader.LocalName == (object)id6_ProductVersion && (object)base.Reader.NamespaceURI == (object)id2_Item)
					{
						result.ProductVersion = base.Reader.ReadElementString();
						paramsRead[2] = true;
					}
					else if (!paramsRead[3] && (object)base.Reader.LocalName == (object)id7_ProductBuild && (object)base.Reader.NamespaceURI == (object)id2_Item)
					{
						// XmlConvert.ToInt16 parses the text as an XML short. For example, "42"
						// gives 42, "40000" is out of range and throws OverflowException, and
						// "4.2" throws FormatException.
						result.ProductBuild = global::System.Xml.XmlConvert.ToInt16(base.Reader.ReadElementString());
						paramsRead[3] = true;
					}
					else
					{
						UnknownNode(result, global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1424));
					}
				}
				else
				{
					UnknownNode(result, global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1424));
				}
				base.Reader.MoveToContent();
				CheckReaderCount(ref state, ref readerCount);
			}
			// Consumes this element's end tag so the caller's reader sits after it.
			ReadEndElement();
			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void InitCallbacks()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void InitIDs()
		{
			if (global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.ee2RJTFW8(20))
			{
				return;
			}
			// Each Add returns the table's shared instance of the string, and the reference
			// comparisons in the read methods depend on that.
			id6_ProductVersion = base.Reader.NameTable.Add(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(198));
			id7_ProductBuild = base.Reader.NameTable.Add(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(230));
			id4_UUID = base.Reader.NameTable.Add(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1260));
			id3_Item = base.Reader.NameTable.Add("");
			id5_ProductId = base.Reader.NameTable.Add(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1272));
			id1_CompactUpdateRequest = base.Reader.NameTable.Add(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1216));
			id2_Item = base.Reader.NameTable.Add(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(110));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public XmlSerializationReaderCompactUpdateRequest()
		{
			global::eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.aY95nkKzSBQrw();
		}
	}
}
