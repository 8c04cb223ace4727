/*
 * Pairs one domain name with a request count and a bandwidth total; the constructor fills all
 * three through properties that store values unchecked, so null names or negative numbers pass
 * through.
 */
namespace dotTraf
{
	public class DomainInfo
	{
		// properties
		private string m_domainName;
		public string DomainName
		{
			get { return m_domainName; }
			set { m_domainName = value; }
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
		public DomainInfo(string DomainName, long Requests, double Bandwidth)
		{
			this.DomainName = DomainName;
			this.Requests = Requests;
			this.Bandwidth = Bandwidth;
		}
	}
}
