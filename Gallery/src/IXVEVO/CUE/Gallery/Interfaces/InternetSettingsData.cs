/*
 * Keeps the proxy address, port and bypass flag in static fields that the whole process shares,
 * and the private constructor means the class is used only through its static properties. Each
 * getter and setter takes a lock on the type object, so a single read or write is serialized
 * across threads. Each property locks on its own, so reading the address and then the port can see
 * values from two different updates.
 */
namespace IXVEVO.CUE.Gallery.Interfaces
{
	/// <summary>
	/// the Internet settings
	/// </summary>
	public sealed class InternetSettingsData
	{
		/// <summary>
		/// private constructor
		/// </summary>
		private InternetSettingsData()
		{
		}

		/// <summary>
		/// Internet proxy address
		/// </summary>
		public static string ProxyAddress
		{
			get
			{
				lock(typeof(InternetSettingsData))
				{
					return _ProxyAddress;
				}
			}
			set
			{
				lock(typeof(InternetSettingsData))
				{
					_ProxyAddress = value;
				}
			}
		}
		/// <summary>
		/// Null until something sets it.
		/// </summary>
		private static string _ProxyAddress;

		/// <summary>
		/// Internet proxy port number
		/// </summary>
		public static string ProxyPort
		{
			get
			{
				lock(typeof(InternetSettingsData))
				{
					return _ProxyPort;
				}
			}
			set
			{
				lock(typeof(InternetSettingsData))
				{
					_ProxyPort = value;
				}
			}
		}
		/// <summary>
		/// The port is held as text, so no number or range check happens here, and whatever string
		/// is set comes back unchanged.
		/// </summary>
		private static string _ProxyPort;

        /// <summary>
        /// Proxy bypass setting
        /// </summary>
        public static bool BypassProxy
        {
            get
            {
                lock (typeof(InternetSettingsData))
                {
                    return _BypassProxy;
                }
            }
            set
            {
                lock (typeof(InternetSettingsData))
                {
                    _BypassProxy = value;
                }
            }
        }
        /// <summary>
        /// False until it is set.
        /// </summary>
        private static bool _BypassProxy;
	}
}
