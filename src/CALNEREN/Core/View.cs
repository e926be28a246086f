/*
 * One shared view, made lazily by Instance, holds observer lists keyed by notification id and
 * mediators keyed by name; a mediator's interest ids are subscribed when it is registered and
 * unsubscribed when it is removed.
 */
using System;
using System.Collections.Generic;

using CALNEREN.Interfaces;
using CALNEREN.Patterns;

namespace CALNEREN.Core
{
	/// <summary>
	/// Keeps the observers by notification id and the mediators by name. A registered mediator
	/// observes each id of its ListNotificationInterests through HandleNotification.
	/// </summary>
	public class View : IView
	{
		protected static IView m_instance;

		protected IDictionary<int, IList<IObserver>> m_observerMap;
		protected IDictionary<string, IMediator> m_mediatorMap;

		protected View()
		{
			m_observerMap = new Dictionary<int, IList<IObserver>>();
			m_mediatorMap = new Dictionary<string, IMediator>();
		}

		public static IView Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new View();
				}
				return m_instance;
			}
		}

		public virtual void RegisterObserver(int id, IObserver observer)
		{
			IList<IObserver> observers;
			if (!m_observerMap.TryGetValue(id, out observers))
			{
				observers = new List<IObserver>();
				m_observerMap[id] = observers;
			}
			observers.Add(observer);
		}

		public virtual void NotifyObservers(INotification notification)
		{
			IList<IObserver> observers;
			// An id that nobody observes is dropped silently.
			if (!m_observerMap.TryGetValue(notification.ID, out observers)) return;

			// A copy, so handlers may register or remove observers meanwhile.
			IList<IObserver> copy = new List<IObserver>(observers);
			for (int i = 0; i < copy.Count; i++)
			{
				copy[i].NotifyObserver(notification);
			}
		}

		public virtual void RemoveObserver(int id, object notifyContext)
		{
			IList<IObserver> observers;
			if (!m_observerMap.TryGetValue(id, out observers)) return;

			// Walking backward keeps the indexes valid after RemoveAt, and every observer with the
			// same context object is removed, not only the first.
			for (int i = observers.Count - 1; i >= 0; i--)
			{
				if (observers[i].CompareNotifyContext(notifyContext))
				{
					observers.RemoveAt(i);
				}
			}
			// Empty lists are dropped so that the id leaves the map.
			if (observers.Count == 0)
			{
				m_observerMap.Remove(id);
			}
		}

		public virtual void RegisterMediator(IMediator mediator)
		{
			// A duplicate name is ignored: the first mediator stays, and the new one gets no
			// OnRegister.
			if (m_mediatorMap.ContainsKey(mediator.MediatorName)) return;

			m_mediatorMap[mediator.MediatorName] = mediator;

			IList<int> interests = mediator.ListNotificationInterests();
			if (interests != null && interests.Count > 0)
			{
				// One observer serves every interest, so removal by context clears all of them.
				IObserver observer = new Observer("HandleNotification", mediator);
				for (int i = 0; i < interests.Count; i++)
				{
					RegisterObserver(interests[i], observer);
				}
			}

			// OnRegister runs after subscription, so notifications it sends already reach this
			// mediator.
			mediator.OnRegister();
		}

		public virtual IMediator RetrieveMediator(string mediatorName)
		{
			IMediator mediator;
			m_mediatorMap.TryGetValue(mediatorName, out mediator);
			return mediator;
		}

		public virtual IMediator RemoveMediator(string mediatorName)
		{
			IMediator mediator;
			if (!m_mediatorMap.TryGetValue(mediatorName, out mediator)) return null;

			// Every observer of this mediator goes, whatever its interest list returns now.
			List<int> ids = new List<int>(m_observerMap.Keys);
			// The keys are copied first because RemoveObserver can delete map entries, which would
			// break a loop that enumerates the dictionary directly.
			for (int i = 0; i < ids.Count; i++)
			{
				RemoveObserver(ids[i], mediator);
			}
			m_mediatorMap.Remove(mediatorName);

			// OnRemove runs once the mediator can no longer be reached by name or by notification.
			mediator.OnRemove();
			return mediator;
		}

		public virtual bool HasMediator(string mediatorName)
		{
			return m_mediatorMap.ContainsKey(mediatorName);
		}
	}
}
