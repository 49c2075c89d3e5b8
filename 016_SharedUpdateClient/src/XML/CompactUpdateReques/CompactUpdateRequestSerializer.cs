/*
 * Plugs the CompactUpdateRequest reader and writer into XmlSerializer. The base class creates the
 * reader and writer, and the overrides here cast them back to their concrete types to call the
 * typed read and write entry points. CanDeserialize checks the root tag without consuming it.
 */
namespace Shared.UpdateClient.XML.CompactUpdateReques
{
	public sealed class CompactUpdateRequestSerializer : global::Shared.UpdateClient.XML.CompactUpdateReques.XmlSerializer1
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool CanDeserialize(global::System.Xml.XmlReader xmlReader)
		{
			// IsStartElement moves past whitespace to the first content node and compares local
			// name and namespace with the same lookups the writer uses for the root element, so
			// only that root reports true.
			return xmlReader.IsStartElement(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1216), global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(110));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Serialize(object objectToSerialize, global::System.Xml.Serialization.XmlSerializationWriter writer)
		{
			((global::Shared.UpdateClient.XML.CompactUpdateReques.XmlSerializationWriterCompactUpdateRequest)writer).Write3_CompactUpdateRequest(objectToSerialize);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override object Deserialize(global::System.Xml.Serialization.XmlSerializationReader reader)
		{
			return ((global::Shared.UpdateClient.XML.CompactUpdateReques.XmlSerializationReaderCompactUpdateRequest)reader).Read3_CompactUpdateRequest();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CompactUpdateRequestSerializer()
		{
			global::eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.aY95nkKzSBQrw();
		}
	}
}
