using System;

namespace CALNEREN.Interfaces
{
	/// <summary>
	/// A registered data holder, looked up by name.
	/// </summary>
	public interface IProxy
	{
		string ProxyName { get; }

		void OnRegister();

		void OnRemove();
	}
}
