using System;

namespace CALNEREN.Interfaces
{
	/// <summary>
	/// The single entry point for proxies, mediators and notifications.
	/// </summary>
	public interface IFacade : INotifier
	{
		void RegisterProxy(IProxy proxy);

		IProxy RetrieveProxy(string proxyName);

		void ClearProxys();

		void RegisterMediator(IMediator mediator);

		IMediator RetrieveMediator(string mediatorName);

		IMediator RemoveMediator(string mediatorName);

		bool HasMediator(string mediatorName);
	}
}
