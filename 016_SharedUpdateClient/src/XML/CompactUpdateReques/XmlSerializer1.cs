/*
 * Shared base for the CompactUpdateRequest serializer. XmlSerializer calls CreateReader or
 * CreateWriter for each read or write, and the subclass's Deserialize and Serialize overrides then
 * cast the result to these concrete types.
 */
namespace Shared.UpdateClient.XML.CompactUpdateReques
{
	public abstract class XmlSerializer1 : global::System.Xml.Serialization.XmlSerializer
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override global::System.Xml.Serialization.XmlSerializationReader CreateReader()
		{
			// A fresh reader per call, so no name-table state carries over between documents.
			return new Shared.UpdateClient.XML.CompactUpdateReques.XmlSerializationReaderCompactUpdateRequest();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override global::System.Xml.Serialization.XmlSerializationWriter CreateWriter()
		{
			return new Shared.UpdateClient.XML.CompactUpdateReques.XmlSerializationWriterCompactUpdateRequest();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected XmlSerializer1()
		{
			global::eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.aY95nkKzSBQrw();
		}
	}
}
