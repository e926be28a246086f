using System;
using System.Collections.Generic;

using CALNEREN.Interfaces;

namespace CALNEREN.Core
{
	/// <summary>
	/// Keeps the proxies by name and tells each when it is registered or removed.
	/// </summary>
	public class Model
	{
		protected IDictionary<string, IProxy> m_proxyMap = new Dictionary<string, IProxy>();

		public virtual void RegisterProxy(IProxy proxy)
		{
			m_proxyMap[proxy.ProxyName] = proxy;
			proxy.OnRegister();
		}

		public virtual IProxy RetrieveProxy(string proxyName)
		{
			IProxy proxy;
			m_proxyMap.TryGetValue(proxyName, out proxy);
			return proxy;
		}

		public virtual IProxy RemoveProxy(string proxyName)
		{
			IProxy proxy;
			if (!m_proxyMap.TryGetValue(proxyName, out proxy)) return null;

			m_proxyMap.Remove(proxyName);
			proxy.OnRemove();
			return proxy;
		}

		public virtual bool HasProxy(string proxyName)
		{
			return m_proxyMap.ContainsKey(proxyName);
		}

		/// <summary>
		/// Removes every proxy, each with its OnRemove.
		/// </summary>
		public virtual void ClearProxys()
		{
			List<string> names = new List<string>(m_proxyMap.Keys);
			for (int i = 0; i < names.Count; i++)
			{
				RemoveProxy(names[i]);
			}
		}
	}
}
