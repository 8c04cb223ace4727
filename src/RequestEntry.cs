/*
 * Holds the fields of one request as raw strings, with no parsing or validation; each property is
 * a direct get and set on its backing field.
 */
namespace dotTraf
{
	public class RequestEntry
	{
		// fields
		private string m_originalTimestamp = null;
		/// <summary>
		/// Every field starts null, so any property a caller never assigned reads back as null
		/// rather than empty text.
		/// </summary>
		private string m_requestURL = null;
		private string m_clientAddress = null;
		private string m_elapsedTime = null;
		private string m_tag = null;
		private string m_httpCode = null;
		/// <summary>
		/// Size, ElapsedTime and HTTPCode stay text here, so any numeric use means the caller
		/// parses them and handles null or malformed values itself.
		/// </summary>
		private string m_size = null;
		private string m_method = null;
		private string m_identity = null;
		private string m_hierarchy = null;
		private string m_hostname = null;
		/// <summary>
		/// RealDatetime is a separate string from OriginalTimestamp; nothing here derives one from
		/// the other, so each must be set on its own.
		/// </summary>
		private string m_realDatetime = null;
		private string m_mimeType = null;
		
		// properties
		public string OriginalTimestamp
		{
			get { return m_originalTimestamp; }
			set { m_originalTimestamp = value;}
		}
		public string RequestURL
		{
			get { return m_requestURL; }
			set { m_requestURL = value; }
		}
		public string ClientAddress
		{
			get { return m_clientAddress; }
			set { m_clientAddress = value; }
		}
		public string ElapsedTime
		{
			get { return m_elapsedTime; }
			set { m_elapsedTime = value; }
		}
		public string Tag
		{
			get { return m_tag; }
			set { m_tag = value; }
		}
		public string HTTPCode
		{
			get { return m_httpCode; }
			set { m_httpCode = value; }
		}
		public string Size
		{
			get { return m_size; }
			set { m_size = value; }
		}
		public string Method
		{
			get { return m_method; }
			set { m_method = value; }
		}
		public string Identity
		{
			get { return m_identity; }
			set { m_identity = value; }
		}
		public string Hierarchy
		{
			get { return m_hierarchy; }
			set { m_hierarchy = value; }
		}
		public string Hostname
		{
			get { return m_hostname; }
			set { m_hostname = value; }
		}
		public string RealDatetime
		{
			get { return m_realDatetime; }
			set { m_realDatetime = value; }
		}
		public string MIMEType
		{
			get { return m_mimeType; }
			set { m_mimeType = value; }
		}
	}
}
