/*
 * Carries one version string inside a feedback XML message and is serialized as an anonymous type
 * in that message's namespace. The public parameterless constructor and the read-write Version
 * property let XmlSerializer create the object and fill its field.
 */
namespace Shared.FeedbackClient.XML
{
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE")]
	[global::System.Serializable]
	public class DotNETRuntime
	{
		protected string m_strVersion;

		public string Version
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_strVersion;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_strVersion = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DotNETRuntime()
		{
		}
	}
}
