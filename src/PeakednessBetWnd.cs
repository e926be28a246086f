/*
 * Window that, on open, passes the hero list, type, doType and orHeroID from a BetInfoData to
 * PeakednessBetWndComponent.Init. Notification 60170 reloads the component's data, and 60178 or
 * 60182 closes this window through the UI manager.
 */
using CALNEREN.Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class PeakednessBetWnd : BaseWnd
{
	/// <summary>
	/// Holds what the opener sets before passing it as transData. SetHeroID stores the given list
	/// reference itself, so later changes to that list show through GetHeroID.
	/// </summary>
	public class BetInfoData
	{
		private int type;

		private int doType;

		private int orHeroID;

		/// <summary>
		/// Starts as an empty list, so GetHeroID returns a list unless SetHeroID was given null.
		/// </summary>
		private List<int> heroID = new List<int>();

		public int GetOrHeroID
		{
			get
			{
				return orHeroID;
			}
		}

		public void SetOrHeroID(int value)
		{
			orHeroID = value;
		}

		public List<int> GetHeroID
		{
			get
			{
				return heroID;
			}
		}

		public int GetType
		{
			get
			{
				return type;
			}
		}

		public int GetDoType
		{
			get
			{
				return doType;
			}
		}

		public void SetHeroID(List<int> value)
		{
			heroID = value;
		}

		public void SetType(int value)
		{
			type = value;
		}

		public void SetDoType(int value)
		{
			doType = value;
		}
	}

	public static string NAME = "PeakednessBetWnd";

	private PeakednessBetWndComponent mBetInfo;

	private List<int> mListNotification = new List<int>() { 60170, 60178, 60182 };

	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	public override void HandleNotification(INotification notification)
	{
		base.HandleNotification(notification);
		switch (notification.ID)
		{
		case 60170:
			// Called without a null check, so OnOpen must have found the component first.
			mBetInfo.InitPeakednessData();
			break;
		case 60178:
		case 60182:
			Game.GetUIManager().CloseWnd(NAME, false);
			break;
		}
	}

	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		mBetInfo = WndRootGameobject.GetComponent<PeakednessBetWndComponent>();
		if (mBetInfo != null && transData != null)
		{
			// transData must be a BetInfoData, or the cast throws InvalidCastException.
			BetInfoData betInfoData = (BetInfoData)transData;
			mBetInfo.Init(betInfoData.GetHeroID, betInfoData.GetType, betInfoData.GetDoType, betInfoData.GetOrHeroID);
		}
	}
}
