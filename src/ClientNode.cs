/*
 * Tree node holding a client's IP, name and username; its label reads "IP (name)" when an IP is
 * given, otherwise the username alone.
 */
using System.Text;
using System.Windows.Forms;

namespace dotTraf
{
	public class ClientNode : TreeNode
	{
		public string Client_IP;
		public string Client_Name;
		public string Username;

		public ClientNode(string ClientIP, string ClientName, string Username)
		{
			Client_IP = ClientIP;
			Client_Name = ClientName;
			this.Username = Username;

			if (ClientIP != null)
				RefreshText();
			else
				RefreshTextUsername();
		}

		/// <summary>
		/// The label is not kept in step with the fields, so call this again after changing
		/// Client_IP or Client_Name.
		/// </summary>
		public void RefreshText()
		{
			StringBuilder str = new StringBuilder();
			
			str.Append(Client_IP);
			str.Append(" (");
			str.Append(Client_Name);
			str.Append(")");

			Text = str.ToString();
		}

		public void RefreshTextUsername()
		{
			Text = Username;
		}
	}
}
