/*
 * Commands run through the view: RegisterCommand subscribes this controller to an id once, and
 * each notification of that id reaches ExecuteCommand, which builds and runs the mapped command.
 */
using System;
using System.Collections.Generic;

using CALNEREN.Interfaces;
using CALNEREN.Patterns;

namespace CALNEREN.Core
{
	/// <summary>
	/// Maps notification ids to command types; each notification of a mapped id runs a new
	/// instance of the command.
	/// </summary>
	public class Controller
	{
		protected IView m_view;
		protected IDictionary<int, Type> m_commandMap = new Dictionary<int, Type>();

		public Controller(IView view)
		{
			m_view = view;
		}

		public virtual void ExecuteCommand(INotification notification)
		{
			Type commandType;
			if (!m_commandMap.TryGetValue(notification.ID, out commandType)) return;

			// Activator needs a public parameterless constructor on the command type, and a fresh
			// instance means no command state survives between notifications.
			ICommand command = (ICommand)Activator.CreateInstance(commandType);
			command.Execute(notification);
		}

		public virtual void RegisterCommand(int id, Type commandType)
		{
			if (!m_commandMap.ContainsKey(id))
			{
				// Observer finds ExecuteCommand by name through reflection, so renaming that
				// method breaks every command.
				m_view.RegisterObserver(id, new Observer("ExecuteCommand", this));
			}
			m_commandMap[id] = commandType;
		}

		public virtual void RemoveCommand(int id)
		{
			if (!m_commandMap.ContainsKey(id)) return;

			m_view.RemoveObserver(id, this);
			m_commandMap.Remove(id);
		}

		public virtual bool HasCommand(int id)
		{
			return m_commandMap.ContainsKey(id);
		}
	}
}
