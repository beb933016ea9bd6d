/*
 * Holds serializable proxy settings as plain get/set properties: host, port, an authentication
 * flag, username and password, with no validation or link between them.
 */
namespace Obledor.Backup.Model {
	[System.Serializable]
	public class ProxySettings {
		#region Fields
		private string myHost = "";
		/// <summary>
		/// A new instance starts with port 80 and empty strings, not null, for host, username and
		/// password.
		/// </summary>
		private int myPort = 80;
		private bool myRequiresAuth;
		private string myUsername = "";
		private string myPassword = "";
		#endregion

		#region Properties

		public string Host {
			get { return myHost; }
			set { myHost = value; }
		}

		public int Port {
			get { return myPort; }
			set { myPort = value; }
		}

		public bool RequiresAuth {
			get { return myRequiresAuth; }
			set { myRequiresAuth = value; }
		}

		public string Username {
			get { return myUsername; }
			set { myUsername = value; }
		}

		public string Password {
			get { return myPassword; }
			set { myPassword = value; }
		}
		#endregion
	}
}
