/*
 * Tells XmlSerializer which type this contract handles, CompactUpdateRequest only, and how to
 * handle it. Reader and Writer hand out new instances on each access, while the three method
 * tables are built on first access and then reused. GetSerializer and TypedSerializers both create
 * CompactUpdateRequestSerializer instances, which reach the reader and writer classes through
 * their base.
 */
namespace Shared.UpdateClient.XML.CompactUpdateReques
{
	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
	{
		/// <summary>
		/// Built lazily by the matching properties below; null means not yet built.
		/// </summary>
		private global::System.Collections.Hashtable readMethods = null;

		private global::System.Collections.Hashtable writeMethods = null;

		private global::System.Collections.Hashtable typedSerializers = null;

		public override global::System.Xml.Serialization.XmlSerializationReader Reader
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// A new reader on each access, so callers never share parse state.
				return new XmlSerializationReaderCompactUpdateRequest();
			}
		}

		public override global::System.Xml.Serialization.XmlSerializationWriter Writer
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return new XmlSerializationWriterCompactUpdateRequest();
			}
		}

		public override global::System.Collections.Hashtable ReadMethods
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (this.readMethods == null)
				{
					// The table is built in a local and stored only if the field is still null.
					// The field therefore never holds a half-filled table, and a table already
					// stored is not replaced.
					global::System.Collections.Hashtable hashtable = new global::System.Collections.Hashtable();
					// Holds one entry, keyed by the same lookup as WriteMethods and
					// TypedSerializers.
					hashtable[global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1862)] = global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(2056);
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
					hashtable[global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1862)] = global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(2112);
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
					// Uses Add rather than the indexer; with a single key in a new table it cannot
					// collide.
					hashtable.Add(global::e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1862), new global::Shared.UpdateClient.XML.CompactUpdateReques.CompactUpdateRequestSerializer());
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
			// The match is on the exact type, so a class derived from CompactUpdateRequest returns
			// false.
			if (type == typeof(CompactUpdateRequest))
			{
				return true;
			}
			return false;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type)
		{
			if (type == typeof(CompactUpdateRequest))
			{
				// Returns a new serializer on each call, and null for any other type, which
				// CanSerialize also rejects.
				return new global::Shared.UpdateClient.XML.CompactUpdateReques.CompactUpdateRequestSerializer();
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
