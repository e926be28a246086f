using System;

namespace CALNEREN.Interfaces
{
	/// <summary>
	/// Anything that can send a notification through the facade.
	/// </summary>
	public interface INotifier
	{
		void SendNotification(int id);

		void SendNotification(int id, object body);
	}
}
