using System;

namespace CALNEREN.Interfaces
{
	/// <summary>
	/// Delivers a notification to one context object (a mediator, proxy or controller).
	/// </summary>
	public interface IObserver
	{
		object NotifyContext { get; }

		void NotifyObserver(INotification notification);

		bool CompareNotifyContext(object obj);
	}
}
