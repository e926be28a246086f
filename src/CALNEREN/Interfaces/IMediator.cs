using System;
using System.Collections.Generic;

namespace CALNEREN.Interfaces
{
	/// <summary>
	/// A registered receiver of the notification ids it lists, looked up by name.
	/// </summary>
	public interface IMediator
	{
		string MediatorName { get; }

		object ViewComponent { get; set; }

		IList<int> ListNotificationInterests();

		void HandleNotification(INotification notification);

		void OnRegister();

		void OnRemove();
	}
}
