/*
 * A lazy singleton builds a model, takes the shared view and builds a controller on that view,
 * then passes each call straight to one of them; SendNotification wraps its arguments in a
 * Notification and hands it to the view.
 */
using System;

using CALNEREN.Core;
using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{
	/// <summary>
	/// Holds the model (proxies), the view (mediators and observers) and the controller (commands)
	/// and forwards every call to one of them. CustomFacade.Instance replaces the instance with a
	/// CustomFacade at start.
	/// </summary>
	public class Facade : IFacade
	{
		/// <summary>
		/// Protected so that a subclass can store its own instance before the base getter would
		/// create one.
		/// </summary>
		protected static IFacade m_instance;

		protected Model m_model;
		protected IView m_view;
		protected Controller m_controller;

		protected Facade()
		{
			// This is a virtual call from the constructor, so a subclass's overrides run before
			// that subclass's own constructor body.
			InitializeFacade();
		}

		public static IFacade Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new Facade();
				}
				return m_instance;
			}
		}

		protected virtual void InitializeFacade()
		{
			InitializeModel();
			// The view must exist before the controller, which subscribes itself through it.
			InitializeView();
			InitializeController();
		}

		protected virtual void InitializeModel()
		{
			// The null checks let an override set its own part first and keep it.
			if (m_model != null) return;
			m_model = new Model();
		}

		protected virtual void InitializeView()
		{
			if (m_view != null) return;
			// View.Instance is shared by the whole process, so every facade shares one set of
			// observers and mediators.
			m_view = View.Instance;
		}

		protected virtual void InitializeController()
		{
			if (m_controller != null) return;
			m_controller = new Controller(m_view);
		}

		public virtual void RegisterProxy(IProxy proxy)
		{
			m_model.RegisterProxy(proxy);
		}

		public virtual IProxy RetrieveProxy(string proxyName)
		{
			return m_model.RetrieveProxy(proxyName);
		}

		public virtual IProxy RemoveProxy(string proxyName)
		{
			return m_model.RemoveProxy(proxyName);
		}

		public virtual bool HasProxy(string proxyName)
		{
			return m_model.HasProxy(proxyName);
		}

		public virtual void ClearProxys()
		{
			m_model.ClearProxys();
		}

		public virtual void RegisterCommand(int id, Type commandType)
		{
			m_controller.RegisterCommand(id, commandType);
		}

		public virtual void RemoveCommand(int id)
		{
			m_controller.RemoveCommand(id);
		}

		public virtual bool HasCommand(int id)
		{
			return m_controller.HasCommand(id);
		}

		public virtual void RegisterMediator(IMediator mediator)
		{
			m_view.RegisterMediator(mediator);
		}

		public virtual IMediator RetrieveMediator(string mediatorName)
		{
			return m_view.RetrieveMediator(mediatorName);
		}

		public virtual IMediator RemoveMediator(string mediatorName)
		{
			return m_view.RemoveMediator(mediatorName);
		}

		public virtual bool HasMediator(string mediatorName)
		{
			return m_view.HasMediator(mediatorName);
		}

		public virtual void NotifyObservers(INotification notification)
		{
			m_view.NotifyObservers(notification);
		}

		public virtual void SendNotification(int id)
		{
			// Body and type default to null.
			SendNotification(id, null, null);
		}

		public virtual void SendNotification(int id, object body)
		{
			SendNotification(id, body, null);
		}

		public virtual void SendNotification(int id, object body, String type)
		{
			// Observers run inside this call, so every handler finishes before SendNotification
			// returns.
			NotifyObservers(new Notification(id, body, type));
		}
	}
}
