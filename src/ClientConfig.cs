/*
 * Holds client endpoint addresses and the resource version, loaded from XML text into one shared
 * instance. The private constructor sets CurVersion to "0.0.1" and three addresses to empty
 * strings, while the other fields stay null until LoadClientConfig runs. The read-only properties
 * expose whatever was last loaded.
 */
using UnityEngine;
using System.Security;

public class ClientConfig{
	
	/// <summary>
	/// Created when the class is first used; the private constructor makes this the only instance.
	/// </summary>
	public static readonly ClientConfig instance = new ClientConfig();
	
	public enum Layer
	{
	    UILayer = 8,
	}
	
    private string mCurVersion;
    private string mResAddress;
    private string mSerListAddress;
    private string mServerRecordURL;

    private string mLoginNoticeURL;

    private string mPayNoIDAddress;
    private string mCheckNoIDAddress;

    private string mNotifyReprotAddress;
    private string mVersionCheckURL;

    private string mADRecordURL;

    private string mErrorLogURL;

    private ClientConfig()
    {
        mCurVersion = "0.0.1";
        mResAddress = string.Empty;
        mSerListAddress = string.Empty;
        mLoginNoticeURL = string.Empty;
    }

    /// <summary>
    /// Null or empty text, or text whose root element cannot be read, leaves every field as it was.
    /// </summary>
    public void LoadClientConfig(string xmlText)
    {
        if (!string.IsNullOrEmpty(xmlText))
        {
            SecurityElement securityElement = CXmlRead.GetRootElementFromText(xmlText);

            if (securityElement != null)
            {
                foreach (SecurityElement child in securityElement.Children)
                {
                    // Each row element overwrites all eleven fields, so when several rows exist
                    // the last one's values are kept.
                    if (child.Tag == "row")
                    {
                        mCurVersion = CommonFunc.XmlGetValue<string>(child, "CurVersion", string.Empty);
                        mResAddress = CommonFunc.XmlGetValue<string>(child, "ResAddress", string.Empty);
                        mSerListAddress = CommonFunc.XmlGetValue<string>(child, "SerListAddress", string.Empty);
                        // Stored names differ from property names in two places: serverRecordURL
                        // comes from RecordSerListURL here, and notifyReprotAddress comes from
                        // NotifyURL below.
                        mServerRecordURL = CommonFunc.XmlGetValue<string>(child, "RecordSerListURL", string.Empty);
                        mLoginNoticeURL = CommonFunc.XmlGetValue<string>(child, "LoginNoticeURL", string.Empty);
                        mPayNoIDAddress = CommonFunc.XmlGetValue<string>(child, "PayNoIDAddress", string.Empty);
                        mCheckNoIDAddress = CommonFunc.XmlGetValue<string>(child, "CheckNoIDAddress", string.Empty);
                        mNotifyReprotAddress = CommonFunc.XmlGetValue<string>(child, "NotifyURL", string.Empty);

                        mVersionCheckURL = CommonFunc.XmlGetValue<string>(child, "VersionCheckURL", string.Empty);

                        mADRecordURL = CommonFunc.XmlGetValue<string>(child, "ADRecordURL", string.Empty);

                        mErrorLogURL = CommonFunc.XmlGetValue<string>(child, "ErrorLogURL", string.Empty);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns "0.0.1" until a loaded row supplies CurVersion.
    /// </summary>
    public string curResVersion{get{ return mCurVersion; }}

    public string resAddress { get { return mResAddress; } }

	public string serListAddress { get { return mSerListAddress; } }

    public string serverRecordURL { get { return mServerRecordURL; } }

    public string loginNoticeURL { get { return mLoginNoticeURL; } }

    public string payNoIDAddress { get { return mPayNoIDAddress; } }

    public string checkNoIDAddress { get { return mCheckNoIDAddress; } }

    public string notifyReprotAddress { get { return mNotifyReprotAddress; } }

    public string versionCheckURL { get { return mVersionCheckURL; } }

    public string adRecordURL { get { return mADRecordURL; } }

    /// <summary>
    /// Where CollectError posts the collected error log.
    /// </summary>
    public string errorLogURL { get { return mErrorLogURL; } }
}
