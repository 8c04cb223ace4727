/*
 * Associates a MIME type string with a request count and bandwidth figure in a mutable holder
 * whose constructor assigns its arguments through unchecked properties.
 */
namespace dotTraf
{
	public class MIMEInfo
	{
		// properties
		private string m_mimeType;
		public string MIMEType
		{
			get { return m_mimeType; }
			set { m_mimeType = value; }
		}
		private long m_requests;
		public long Requests
		{
			get { return m_requests; }
			set { m_requests = value; }
		}
		private double m_bandwidth;
		public double Bandwidth
		{
			get { return m_bandwidth; }
			set { m_bandwidth = value; }
		}
		
		// constructor
		public MIMEInfo(string MIMEType, long Requests, double Bandwidth)
		{
			this.MIMEType = MIMEType;
			this.Requests = Requests;
			this.Bandwidth = Bandwidth;
		}
	}
}
