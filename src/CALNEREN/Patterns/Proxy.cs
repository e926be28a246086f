using System;

using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{
	/// <summary>
	/// Base of the net proxies; the model keeps it under ProxyName.
	/// </summary>
	public class Proxy : Notifier, IProxy
	{
		public const string NAME = "Proxy";

		protected string m_proxyName;

		public Proxy(string proxyName)
		{
			m_proxyName = (proxyName != null) ? proxyName : NAME;
		}

		public string ProxyName
		{
			get { return m_proxyName; }
		}

		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}
}
