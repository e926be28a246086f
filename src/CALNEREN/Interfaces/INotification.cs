using System;

namespace CALNEREN.Interfaces
{
	/// <summary>
	/// A message sent through the facade: an int id and an optional body.
	/// </summary>
	public interface INotification
	{
		int ID { get; }

		object Body { get; }
	}
}
