/*
 * Customizes the CALNEREN facade and view so that notifications aimed at window observers are held
 * back while the window is closed. CustomFacade.Instance creates the facade once. Its
 * InitializeFacade sets up the model, view and controller in that order, and InitializeView plugs
 * in the CustomView singleton instead of a plain View. When a notification goes through that view,
 * CustomView copies the observer list for the notification ID and delivers at once to non-window
 * observers. A BaseWnd observer gets it only if IsOpen() is true; otherwise it is queued on that
 * window's notDealNotifications list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using CALNEREN.Core;
using CALNEREN.Interfaces;


namespace CALNEREN.Custom
{
	/// <summary>
	/// RegisterProxy calls m_model directly and the two initialization methods differ; every other
	/// override here passes its arguments straight to the base Facade.
	/// </summary>
	public class CustomFacade :  CALNEREN.Patterns.Facade, IFacade
    {
        /// <summary>
        /// Set by Instance on first access; once true, Instance keeps returning the stored
        /// m_instance and never builds another CustomFacade.
        /// </summary>
        private static bool isInit = false;

		public override void RegisterProxy(IProxy proxy)
		{			
			m_model.RegisterProxy(proxy);
		}
		
		public override IProxy RetrieveProxy(string proxyName)
		{			
			return base.RetrieveProxy(proxyName);	
		}

		public override IProxy RemoveProxy(string proxyName)
		{			
			return base.RemoveProxy(proxyName);	
		}

		public override bool HasProxy(string proxyName)
		{
			return base.HasProxy(proxyName);	
		}

		public override void ClearProxys()
		{
			base.ClearProxys();
		}
		
		public override void RegisterCommand(System.Int32 id, System.Type commandType)
		{			
			base.RegisterCommand(id,commandType);	
		}
		
		public override void RemoveCommand(System.Int32 id)
		{
			base.RemoveCommand(id);		
		}
		
		public override bool HasCommand(System.Int32 id)
		{
			return base.HasCommand(id);				
		}
		
		public override void RegisterMediator(IMediator mediator)
		{
			base.RegisterMediator(mediator);			
		}
		
		public override IMediator RetrieveMediator(string mediatorName)
		{
			return base.RetrieveMediator(mediatorName);				
		}
		
		public override IMediator RemoveMediator(string mediatorName)
		{
			return base.RemoveMediator(mediatorName);			
		}
		
		public override bool HasMediator(string mediatorName)
		{
			return base.HasMediator(mediatorName);			
		}
		
		public override void NotifyObservers(INotification notification)
		{
			base.NotifyObservers(notification);			
		}

        public override void SendNotification(int id)
        {
            base.SendNotification(id);	
        }

        public override void SendNotification(int id, object body)
        {
            base.SendNotification(id, body);	
        }

        public override void SendNotification(int id,object body,String type)
        {
            base.SendNotification(id, body, type);			
        }

		/// <summary>
		/// Model, then view, then controller; InitializeView below is what makes the facade use
		/// CustomView.
		/// </summary>
		protected override void InitializeFacade() 
        {
			InitializeModel();
			InitializeView();
			InitializeController();
		}
	    
        protected override void InitializeView()
        {
            // Leaves an already assigned view untouched, so repeated initialization does not swap
            // it for the singleton.
            if (this.m_view != null) return;
            m_view = CustomView.Instance;
		}


        /// <summary>
        /// Hides the base Instance with new, so only code that reads CustomFacade.Instance gets
        /// this lazy creation; the object is stored in the inherited m_instance field.
        /// </summary>
        public new static IFacade Instance
        {
            get
            {
                if (!isInit)
                {
                    m_instance = new CustomFacade();
                    isInit = true;      
                }
                return m_instance;
            }
        }
		
	}




    public class CustomView : CALNEREN.Core.View, IView
    {
        /// <summary>
        /// Same one-time guard as in CustomFacade: the first Instance read creates the CustomView
        /// and later reads return it.
        /// </summary>
        private static bool isInit = false;

        public override void RegisterObserver(int id, IObserver observer)
        {
            base.RegisterObserver(id, observer);
        }
        /// <summary>
        /// Does nothing when no observer list exists for notification.ID.
        /// </summary>
        public override void NotifyObservers(INotification notification)
        {
            
            IList<IObserver> observers = null;

            if (m_observerMap.ContainsKey(notification.ID))
            {
                IList<IObserver> observerList = m_observerMap[notification.ID];
                // Walks a copy, so observers that register or remove observers while handling the
                // notification do not change the list being iterated.
                observers = new List<IObserver>(observerList);
            }

            if (observers != null)
            {
                for (int i = 0; i < observers.Count; i++)
                {
                    IObserver observer = observers[i];
                    // A failed cast yields null, which sends the observer down the
                    // immediate-delivery branch.
                    BaseWnd baseWnd = observer.NotifyContext as BaseWnd;
                    if (baseWnd != null)
                    {
                        // A closed window gets the notification added to notDealNotifications
                        // instead of receiving it; this method only appends to that list and never
                        // replays it.
                        if (baseWnd.IsOpen())
                        {
                            observer.NotifyObserver(notification);
                        }
                        else
                        {   
                            //记录没有被处理的notification
                            baseWnd.notDealNotifications.Add(notification);
                        }

                    }
                    else if (observer != null) //一般是GameObject，直接处理
                    {
                        observer.NotifyObserver(notification);
                    }
                }
            }
        }
        public override void RemoveObserver(int id, object notifyContext)
        {
            base.RemoveObserver(id, notifyContext);
        }

        public override void RegisterMediator(IMediator mediator)
        {
            base.RegisterMediator(mediator);
        }
        public override IMediator RetrieveMediator(string mediatorName)
        {
            return base.RetrieveMediator(mediatorName);
        }
        public override IMediator RemoveMediator(string mediatorName)
        {
            return base.RemoveMediator(mediatorName);
        }
        public override bool HasMediator(string mediatorName)
        {
            return base.HasMediator(mediatorName);
        }

        /// <summary>
        /// Lazily creates the CustomView on first read; CustomFacade.InitializeView gets its view
        /// through this property.
        /// </summary>
        public new static IView Instance
        {
            get
            {
                if (!isInit)
                {
                    m_instance = new CustomView();
                    isInit = true;
                }
                return m_instance;
            }
        }
    }
}
