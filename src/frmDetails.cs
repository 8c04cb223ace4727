/*
 * Shows a window of per-request log records for one client, or for all clients when the client is
 * "*", filtered by domain and username. On load, RetrieveDetailsData asks the IDBLayer for rows,
 * copies each into a ten-string array in a fixed column order, adds it to an owner-drawn list box
 * and then closes the connection. lstDetails_DrawItem paints each array as columns with a colored
 * icon chosen from the log tag, and a selection change repaints the list so the highlight moves.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace dotTraf
{
	public partial class frmDetails : Form
	{
		public static string _dotSerial = "o-a";

		private ArchiveInformation m_loadedArchive;
		/// <summary>
		/// Domain filter; null means no domain filter, which for the "*" client means nothing is
		/// loaded.
		/// </summary>
		private string m_domain;
		/// <summary>
		/// Client address, or "*" to show every client's requests for m_domain.
		/// </summary>
		private string m_client;
		private string m_username;

		private IDBLayer m_dbLayer;

		private Image m_blueImage = global::dotTraf.Properties.Resources.blue;
		private Image m_greenImage = global::dotTraf.Properties.Resources.green;
		private Image m_orangeImage = global::dotTraf.Properties.Resources.orange;
		private Image m_yellowImage = global::dotTraf.Properties.Resources.yellow;
		private Image m_redImage = global::dotTraf.Properties.Resources.red;

		public frmDetails(ArchiveInformation LoadedArchive, string Domain, string ClientAddress, string Username, IDBLayer DBLayer)
		{
			m_loadedArchive = LoadedArchive;
			m_domain = Domain;
			m_client = ClientAddress;
			m_username = Username;
			
			m_dbLayer = DBLayer;

			InitializeComponent();
		}

		private void frmDetails_Load(object sender, EventArgs e)
		{

			if (m_domain != null)
				this.Text = ".Traf - Requests Details [" + m_client + " | " + m_domain + "]";
			else
				this.Text = ".Traf - Requests Details [" + m_client + "]";


			RetrieveDetailsData();

			// The wide horizontal extent lets the user scroll out to the last drawn column, which
			// starts past 1200 pixels.
			if (lstDetails.Items.Count > 0)
			{
				lstDetails.HorizontalScrollbar = true;
				lstDetails.HorizontalExtent = 2000;
			}

			this.Cursor = Cursors.Default;

		}

		private void lstDetails_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0)
				return;

			// Only the selected row is filled; no background is drawn for other rows, so the full
			// refresh on selection change is what clears the old highlight.
			if (e.Index == ((ListBox)sender).SelectedIndex)
			{
				e.Graphics.FillRectangle(Brushes.RosyBrown,e.Bounds);
			}

			e.DrawFocusRectangle(); 
			
			Brush myBrush = new SolidBrush(Color.Black);
			Font myFont = new Font("Arial", 8);
			
			// Each item is the ten-string array built in RetrieveDetailsData; index 1 holds the
			// log tag.
			string[] Record = ((ListBox)sender).Items[e.Index] as string[];

			char[] charSeparator = new char[] {'/'};
			// Only the text before the first slash picks the icon, so "TCP_MISS/200" yields
			// "TCP_MISS" and the red icon; a tag with no slash is matched whole.
			string[] splitStatus = Record[1].Split(charSeparator);
			Image image = null;

			

			switch (splitStatus[0])
			{
				case "TCP_MEM_HIT":
					image = m_blueImage;
					break;

				case "TCP_HIT":
				case "TCP_IMS_HIT":
				case "TCP_DENIED":
				case "UDP_HIT":
				case "UDP_DENIED":
				case "UDP_INVALID":
					image = m_greenImage;
					break;

				case "TCP_MISS":
				case "TCP_REFRESH_MISS":
				case "TCP_CLIENT_REFRESH_MISS":
				case "TCP_NEGATIVE_HIT":
				case "UDP_MISS":
					image = m_redImage;
					break;
		
				case "TCP_REFRESH_HIT":
				case "TCP_REF_FAIL_HIT":
				case "TCP_SWAPFILE_MISS":
				case "TCP_OFFLINE_HIT":
				case "UDP_MISS_NOFETCH":
					image = m_orangeImage;
					break;
			
				case "NONE":
					image = m_yellowImage;
					break;
			
				// Any unlisted tag falls back to the same yellow icon as NONE.
				default:
					image = m_yellowImage;
					break;
			}

			// Time, client IP and domain come first at fixed offsets, then the icon is drawn as a
			// square the height of the row.
			e.Graphics.DrawString(Record[0], myFont,myBrush, e.Bounds.X, e.Bounds.Y);
			e.Graphics.DrawString(Record[9], myFont,myBrush, e.Bounds.X + 120, e.Bounds.Y);
			e.Graphics.DrawString(Record[8], myFont,myBrush, e.Bounds.X + 220, e.Bounds.Y);
			e.Graphics.DrawImage(image , e.Bounds.X + 420, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);
			
			// The remaining columns are shifted right by the icon's width (the row height) so they
			// clear it; with a row 13 pixels high, the tag starts at X + 436.
			e.Graphics.DrawString(Record[1], myFont, myBrush, e.Bounds.X + e.Bounds.Height + 423, e.Bounds.Y);
			e.Graphics.DrawString(Record[2], myFont,myBrush, e.Bounds.X + e.Bounds.Height + 626, e.Bounds.Y);
			e.Graphics.DrawString(Record[3], myFont,myBrush, e.Bounds.X + e.Bounds.Height + 709, e.Bounds.Y);
			e.Graphics.DrawString(Record[4], myFont,myBrush, e.Bounds.X + e.Bounds.Height + 762, e.Bounds.Y);
			e.Graphics.DrawString(Record[5], myFont,myBrush, e.Bounds.X + e.Bounds.Height + 865, e.Bounds.Y);
			e.Graphics.DrawString(Record[6], myFont,myBrush, e.Bounds.X + e.Bounds.Height + 1048, e.Bounds.Y);
			e.Graphics.DrawString(Record[7], myFont,myBrush, e.Bounds.X + e.Bounds.Height + 1201, e.Bounds.Y);
			myBrush.Dispose();
			myFont.Dispose();

		}

		private void lstDetails_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Refresh repaints every row, so the previously selected row loses its fill and the
			// new one gains it.
			lstDetails.Refresh();
		}

		private void RetrieveDetailsData()
		{
			lstDetails.Items.Clear();

            #region All Clients
			// With "*" an empty client is passed to the query; without a domain in that case no
			// query runs and the list stays empty.
			if (m_client == "*")
			{
                #region SubDomain
				if (m_domain != null)
				{
                    IDataReader DataReader = m_dbLayer.GetRequestsDetails(m_domain, String.Empty, m_username);
					while (DataReader.Read())
					{
						// The column order in this array is what lstDetails_DrawItem indexes, so
						// both must change together.
						string[] Record = new string[10];
						Record[0] = DataReader["realdatetime"].ToString();
						Record[1] = DataReader["logtag"].ToString();
						Record[2] = DataReader["reqsize"].ToString();
						Record[3] = DataReader["reqmethod"].ToString();
						Record[4] = DataReader["rfc931"].ToString();
						Record[5] = DataReader["hierarchy"].ToString();
						Record[6] = DataReader["mimetype"].ToString();
						Record[7] = DataReader["fullurl"].ToString();
						Record[8] = DataReader["domainurl"].ToString();
						Record[9] = DataReader["clientip"].ToString();

						lstDetails.Items.Add(Record);
					}
				}
                #endregion
			}
            #endregion
            #region Particular Client
			else
			{
                #region SubDomain
                if (m_domain != null)
				{
                    IDataReader DataReader = m_dbLayer.GetRequestsDetails(m_domain, m_client, m_username);
					while (DataReader.Read())
					{
						string[] Record = new string[10];
						Record[0] = DataReader["realdatetime"].ToString();
						Record[1] = DataReader["logtag"].ToString();
						Record[2] = DataReader["reqsize"].ToString();
						Record[3] = DataReader["reqmethod"].ToString();
						Record[4] = DataReader["rfc931"].ToString();
						Record[5] = DataReader["hierarchy"].ToString();
						Record[6] = DataReader["mimetype"].ToString();
						Record[7] = DataReader["fullurl"].ToString();
						Record[8] = DataReader["domainurl"].ToString();
						Record[9] = DataReader["clientip"].ToString();

						lstDetails.Items.Add(Record);
					}
				}
                #endregion
                #region No SubDomain
				else
				{
                    // Without a domain, an empty string is passed in its place.
                    IDataReader DataReader = m_dbLayer.GetRequestsDetails(String.Empty, m_client, m_username);
					while (DataReader.Read())
					{
						string[] Record = new string[10];
						Record[0] = DataReader["realdatetime"].ToString();
						Record[1] = DataReader["logtag"].ToString();
						Record[2] = DataReader["reqsize"].ToString();
						Record[3] = DataReader["reqmethod"].ToString();
						Record[4] = DataReader["rfc931"].ToString();
						Record[5] = DataReader["hierarchy"].ToString();
						Record[6] = DataReader["mimetype"].ToString();
						Record[7] = DataReader["fullurl"].ToString();
						Record[8] = DataReader["domainurl"].ToString();
						Record[9] = DataReader["clientip"].ToString();

						lstDetails.Items.Add(Record);
					}
				}
                #endregion
			}
            #endregion

            // Runs after every branch, including the one that made no query.
            m_dbLayer.CloseConnection();
		}
	}
}
