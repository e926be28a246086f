using System;
using System.Reflection;

using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{
	/// <summary>
	/// Calls the method named notifyMethod, taking one INotification, on notifyContext.
	/// </summary>
	public class Observer : IObserver
	{
		private string m_notifyMethod;
		private object m_notifyContext;

		public Observer(string notifyMethod, object notifyContext)
		{
			m_notifyMethod = notifyMethod;
			m_notifyContext = notifyContext;
		}

		public object NotifyContext
		{
			get { return m_notifyContext; }
		}

		public void NotifyObserver(INotification notification)
		{
			MethodInfo method = m_notifyContext.GetType().GetMethod(m_notifyMethod,
				BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
				null, new Type[] { typeof(INotification) }, null);
			// The handler's own exception reaches the sender unwrapped.
			method.Invoke(m_notifyContext, BindingFlags.DoNotWrapExceptions, null, new object[] { notification }, null);
		}

		public bool CompareNotifyContext(object obj)
		{
			return object.ReferenceEquals(m_notifyContext, obj);
		}
	}
}
