/*
 * Registers CompactUpdateResponse with XmlSerializer in the same way the request contract does,
 * with its own key lookup and its own reader, writer and serializer classes. Reader and Writer
 * return new instances on every access. ReadMethods, WriteMethods and TypedSerializers each build
 * a one-entry table on first use and return that same table afterwards. CanSerialize and
 * GetSerializer agree on exactly one type.
 */
namespace Shared.UpdateClient.XML.CompactUpdateRespons
{
	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
	{
		/// <summary>
		/// Cached tables for the properties below; each starts null and is set once.
		/// </summary>
		private global::System.Collections.Hashtable readMethods = null;

		private global::System.Collections.Hashtable writeMethods = null;

		private global::System.Collections.Hashtable typedSerializers = null;

		public override global::System.Xml.Serialization.XmlSerializationReader Reader
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// New on each access; nothing is cached here, unlike the tables.
				return new XmlSerializationReaderCompactUpdateResponse();
			}
		}

		public override global::System.Xml.Serialization.XmlSerializationWriter Writer
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return new XmlSerializationWriterCompactUpdateResponse();
			}
		}

		public override global::System.Collections.Hashtable ReadMethods
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (this.readMethods == null)
				{
					// The table is filled before the field is assigned, and the second null check
					// keeps any table that was stored in the meantime.
					global::System.Collections.Hashtable hashtable = new global::System.Collections.Hashtable();
					// The key comes from the same lookup as in WriteMethods and TypedSerializers,
					// so all three tables share a single key.
					hashtable[global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(902)] = global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1098);
					if (this.readMethods == null)
					{
						this.readMethods = hashtable;
					}
				}
				return this.readMethods;
			}
		}

		public override global::System.Collections.Hashtable WriteMethods
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (this.writeMethods == null)
				{
					global::System.Collections.Hashtable hashtable = new global::System.Collections.Hashtable();
					// Same key as ReadMethods, with a different value lookup.
					hashtable[global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(902)] = global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1156);
					if (this.writeMethods == null)
					{
						this.writeMethods = hashtable;
					}
				}
				return this.writeMethods;
			}
		}

		public override global::System.Collections.Hashtable TypedSerializers
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (this.typedSerializers == null)
				{
					global::System.Collections.Hashtable hashtable = new global::System.Collections.Hashtable();
					// Holds a serializer created once along with the table, unlike GetSerializer,
					// which makes a new one on each call.
					hashtable.Add(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(902), new global::Shared.UpdateClient.XML.CompactUpdateRespons.CompactUpdateResponseSerializer());
					if (this.typedSerializers == null)
					{
						this.typedSerializers = hashtable;
					}
				}
				return this.typedSerializers;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool CanSerialize(global::System.Type type)
		{
			// Only the exact CompactUpdateResponse type qualifies; subclasses and the request type
			// return false.
			if (type == typeof(CompactUpdateResponse))
			{
				return true;
			}
			return false;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type)
		{
			if (type == typeof(CompactUpdateResponse))
			{
				// Null for every other type, matching CanSerialize.
				return new global::Shared.UpdateClient.XML.CompactUpdateRespons.CompactUpdateResponseSerializer();
			}
			return null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public XmlSerializerContract()
		{
			global::eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.aY95nkKzSBQrw();
		}
	}
}
