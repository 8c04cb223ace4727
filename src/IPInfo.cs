/*
 * Carries one client address as unparsed text with its request count and bandwidth; the
 * constructor sets every field through plain properties, with no validation of format or range.
 */
namespace dotTraf
{
	public class IPInfo
	{
		// properties
		private string m_ipAddress;
		public string IPAddress
		{
			get	{ return m_ipAddress; }
			set { m_ipAddress = value; }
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
		public IPInfo(string IPAddress, long Requests, double Bandwidth)
		{
			this.IPAddress = IPAddress;
			this.Requests = Requests;
			this.Bandwidth = Bandwidth;
		}
	}
}
