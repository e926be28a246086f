using System;

using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{
	/// <summary>
	/// The notification that the facade builds for each SendNotification call.
	/// </summary>
	public class Notification : INotification
	{
		private int m_id;
		private object m_body;
		private string m_type;

		public Notification(int id, object body, string type)
		{
			m_id = id;
			m_body = body;
			m_type = type;
		}

		public int ID
		{
			get { return m_id; }
		}

		public object Body
		{
			get { return m_body; }
		}

		/// <summary>
		/// The optional type string passed to SendNotification(id, body, type).
		/// </summary>
		public string Type
		{
			get { return m_type; }
		}
	}
}
