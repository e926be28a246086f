using System;
using System.Collections.Generic;

using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{
	/// <summary>
	/// Base of the windows and the start mediator. The view registers it under MediatorName and
	/// routes to HandleNotification the ids that ListNotificationInterests returns.
	/// </summary>
	public class Mediator : Notifier, IMediator
	{
		protected string m_mediatorName;

		/// <summary>
		/// Leaves the name unset; a window gets it later through SetMediatorName.
		/// </summary>
		public Mediator()
			: this(null)
		{
		}

		public Mediator(string mediatorName)
		{
			m_mediatorName = mediatorName;
		}

		public string MediatorName
		{
			get { return m_mediatorName; }
		}

		public object ViewComponent { get; set; }

		public virtual IList<int> ListNotificationInterests()
		{
			return new List<int>();
		}

		public virtual void HandleNotification(INotification notification)
		{
		}

		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}
}
