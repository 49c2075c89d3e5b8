/*
 * Writes a CompactUpdateRequest as an XML document. Write3 starts the document and handles a null
 * root, and Write2 emits the element and its four children. Element names and the namespace come
 * from the same lookups the reader adds in InitIDs, so the output matches what the reader expects.
 */
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Xml;

namespace Shared.UpdateClient.XML.CompactUpdateReques
{
	public class XmlSerializationWriterCompactUpdateRequest : global::System.Xml.Serialization.XmlSerializationWriter
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Write3_CompactUpdateRequest(object o)
		{
			base.WriteStartDocument();
			if (o == null)
			{
				// A null object still yields a root element, written as an empty tag, so the
				// document is well formed.
				base.WriteEmptyTag(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1216), global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(110));
			}
			else
			{
				base.TopLevelElement();
				// The root is neither nullable nor typed, so no xsi attributes are written for it.
				Write2_CompactUpdateRequest(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1216), global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(110), (CompactUpdateRequest)o, false, false);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Write2_CompactUpdateRequest(string n, string ns, CompactUpdateRequest o, bool isNullable, bool needType)
		{
			if (global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.ee2RJTFW8(12))
			{
				if (o == null)
				{
					if (isNullable)
					{
						base.WriteNullTagLiteral(n, ns);
					}
				}
				else
				{
					// Without needType, only the exact type is accepted, and a derived class
					// throws rather than being written as its base.
					if (!needType && !(o.GetType() == typeof(CompactUpdateRequest)))
					{
						throw base.CreateUnknownTypeException(o);
					}
					base.WriteStartElement(n, ns, o, false, null);
					if (needType)
					{
						base.WriteXsiType(null, global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(110));
					}
					// Children go out in a fixed order (UUID, ProductId, ProductVersion,
					// ProductBuild), though the reader accepts them in any order.
					base.WriteElementString(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1260), global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(110), o.UUID);
					base.WriteElementString(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1272), global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(110), o.ProductId);
					base.WriteElementString(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(198), global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(110), o.ProductVersion);
					// The short is formatted with XmlConvert, so 42 becomes "42", which
					// XmlConvert.ToInt16 on the read side parses back.
					base.WriteElementStringRaw(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(230), global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(110), global::System.Xml.XmlConvert.ToString(o.ProductBuild));
					base.WriteEndElement(o);
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void InitCallbacks()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public XmlSerializationWriterCompactUpdateRequest()
		{
			global::eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.aY95nkKzSBQrw();
		}
	}
}
