using System;

using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{
	/// <summary>
	/// Base of Mediator and Proxy: reaches the facade and sends notifications through it.
	/// </summary>
	public class Notifier : INotifier
	{
		/// <summary>
		/// Typed as the class Facade, so that inside subclasses "Facade.Instance" still names the
		/// static member (also from static methods) and "Facade.X" the instance.
		/// </summary>
		protected Facade Facade
		{
			get { return CALNEREN.Patterns.Facade.Instance as Facade; }
		}

		public virtual void SendNotification(int id)
		{
			Facade.SendNotification(id);
		}

		public virtual void SendNotification(int id, object body)
		{
			Facade.SendNotification(id, body);
		}
	}
}
