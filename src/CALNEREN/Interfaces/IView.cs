using System;

namespace CALNEREN.Interfaces
{
	/// <summary>
	/// Holds the observers by notification id and the mediators by name.
	/// </summary>
	public interface IView
	{
		void RegisterObserver(int id, IObserver observer);

		void RemoveObserver(int id, object notifyContext);

		void NotifyObservers(INotification notification);

		void RegisterMediator(IMediator mediator);

		IMediator RetrieveMediator(string mediatorName);

		IMediator RemoveMediator(string mediatorName);

		bool HasMediator(string mediatorName);
	}
}
