/*
 * Holds one feedback report as plain properties for XML serialization: the sender, the product
 * identity, a short tagline and description, and the attached system information. The constructor
 * sets the format version and creates a new system information object, so both have values unless
 * a caller or the serializer replaces them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Shared.XML
{
	[Serializable]
	[XmlType(AnonymousType=true, Namespace="http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE")]
	[XmlRoot(Namespace="http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE", IsNullable=false)]
	public class CompactFeedbackMessage
	{
		public enum ReportType
		{
			Error = 0,
			ChangeRequest = 1,
			Misc = 2
		}

		protected string m_strVersion;
		/// <summary>
		/// Stored as a short; the nested ReportType enum defines the values 0 to 2.
		/// </summary>
		protected short m_sType;
		protected string m_strProductId;
		protected string m_strProductVersion;
		/// <summary>
		/// A short, so build numbers must lie between -32768 and 32767.
		/// </summary>
		protected short m_sBuild;
		protected string m_strName;
		protected string m_strMail;
		protected string m_strTagline;
		protected string m_strDescription;
		protected Shared.FeedbackClient.XML.SystemInformation m_SystemInformation;

		public CompactFeedbackMessage()
		{
			m_SystemInformation = new Shared.FeedbackClient.XML.SystemInformation();
			// Default format version written with every message unless a caller changes it.
			m_strVersion = "1.0";
		}

		public string Version
		{
			get { return m_strVersion; }
			set { m_strVersion = value; }
		}
		public short Type
		{
			get { return m_sType; }
			set { m_sType = value; }
		}

		public string ProductId
		{
			get { return m_strProductId; }
			set { m_strProductId = value; }
		}

		public string ProductVersion
		{
			get { return m_strProductVersion; }
			set { m_strProductVersion = value; }
		}

		public short ProductBuild
		{
			get { return m_sBuild; }
			set { m_sBuild = value; }
		}

		public string SenderName
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

		public string SenderMail
		{
			get { return m_strMail; }
			set { m_strMail = value; }
		}

		public string Tagline
		{
			get { return m_strTagline; }
			set { m_strTagline = value; }
		}

		public string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}

		public Shared.FeedbackClient.XML.SystemInformation SystemInformation
		{
			get { return m_SystemInformation; }
			set { m_SystemInformation = value; }
		}
	}
}
