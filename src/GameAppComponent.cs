/*
 * Starts TalkingData analytics with the channel and key from SDKProxy and adds Partytrack for
 * channels starting with txgpjp. On quit it ends the session, clears the cache and saves
 * PlayerPrefs.
 */
using UnityEngine;

public class GameAppComponent : MonoBehaviour
{
	private string GAME_ID = "YOUR_TALKINGDATA_APP_ID";
    private string CHANNEL_ID = "Test";
    // Use this for initialization
	void Start()
	{
		CHANNEL_ID = SDKProxy.GetSDKChannel();
		GAME_ID = SDKProxy.GetTDKey();
		
        TalkingDataGA.OnStart(GAME_ID, CHANNEL_ID);
		
		
		if(CHANNEL_ID.StartsWith("txgpjp"))
		{
			Partytrack.start(0, "YOUR_PARTYTRACK_APP_KEY");
		}
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnApplicationQuit()
    {
        TalkingDataGA.OnEnd();
		
		Caching.CleanCache();
		
		PlayerPrefs.Save();
    }

    void OnDestory()
    {
    }
}
