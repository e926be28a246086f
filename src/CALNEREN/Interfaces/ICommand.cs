using System;

namespace CALNEREN.Interfaces
{
	/// <summary>
	/// A command type registered by id; a new instance runs for each notification of that id.
	/// </summary>
	public interface ICommand
	{
		void Execute(INotification notification);
	}
}
