/*
 * Records an ident string alongside a request count and a bandwidth figure kept as a double; the
 * constructor assigns all three without any checks on null or range.
 */
namespace dotTraf
{
	public class IdentInfo
	{
		// properties
		private string m_ident;
		public string Ident
		{
			get { return m_ident; }
			set { m_ident = value; }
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
		public IdentInfo(string Ident, long Requests, double Bandwidth)
		{
			this.Ident = Ident;
			this.Requests = Requests;
			this.Bandwidth = Bandwidth;
		}
	}
}
