/*
 * Window that, on open, passes the attack, defence and type integers from a BattleLogData in
 * transData to the PeakednessBattleLogWndComponent on its root. It asks that component to refresh
 * whenever notification 60174 arrives.
 */
using CALNEREN.Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class PeakednessBattlelogWnd : BaseWnd
{
	/// <summary>
	/// Holds the three integers handed to OnOpen; the opener fills them through the setters.
	/// </summary>
	public class BattleLogData
	{
		private int atk;

		private int def;

		private int type;

		public int GetAtk
		{
			get
			{
				return atk;
			}
		}

		public int GetDef
		{
			get
			{
				return def;
			}
		}

		public int GetType
		{
			get
			{
				return type;
			}
		}

		public void SetAtk(int value)
		{
			atk = value;
		}

		public void SetDef(int value)
		{
			def = value;
		}

		public void SetType(int value)
		{
			type = value;
		}
	}

	public static string NAME = "PeakednessBattlelogWnd";

	private PeakednessBattleLogWndComponent mPeakednessWndComp;

	/// <summary>
	/// Returned as the same list instance by ListNotificationInterests.
	/// </summary>
	private List<int> mListNotification = new List<int>() { 60174 };

	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	public override void HandleNotification(INotification notification)
	{
		base.HandleNotification(notification);
		switch (notification.ID)
		{
		case 60174:
			// Guards against notifications that arrive before OnOpen has found the component.
			if (mPeakednessWndComp != null)
			{
				mPeakednessWndComp.Refresh();
			}
			break;
		}
	}

	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		mPeakednessWndComp = WndRootGameobject.GetComponent<PeakednessBattleLogWndComponent>();
		if (mPeakednessWndComp != null && transData != null)
		{
			// transData must be a BattleLogData; any other type throws InvalidCastException.
			BattleLogData battleLogData = (BattleLogData)transData;
			mPeakednessWndComp.Init(battleLogData.GetAtk, battleLogData.GetDef, battleLogData.GetType);
		}
	}

	protected override void OnClose()
	{
		base.OnClose();
	}
}
