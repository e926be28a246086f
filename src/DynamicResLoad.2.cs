/*
 * Downloads queued files one at a time over HTTP and writes each to the dynamic assets path. Load
 * queues a URL with its file name, and repeated Update calls drive a state machine from WAITING
 * through RESPONSING and LOADING to COMPLETED or EXCEPTION. At that point Update fires
 * OnLoadComplateCallback with the URL and moves on to the next entry. The response arrives on an
 * asynchronous callback, while a background thread fills a shared WebLoadStream buffer every 20 ms
 * that Update polls for completion.
 */
using UnityEngine;
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

public class DynamicResLoad 
{
    /// <summary>
    /// URLs in queue order, where the head entry is the one in flight; _loadDic maps each queued
    /// URL to its file name and is kept in step with this list.
    /// </summary>
    private List<string> _loadList = new List<string>();
    private Dictionary<string, string> _loadDic = new Dictionary<string, string>();

    /// <summary>
    /// One shared buffer, 1024 bytes at first, reused for every download and grown when a response
    /// is larger.
    /// </summary>
    private WebLoadStream S_Stream = new WebLoadStream(1024);

    public DynamicResLoadCallback OnLoadComplateCallback;
    private Stream _stream;
    private HttpWebRequest _webRequest;
    private HttpWebResponse _webResponse;
    private DateTime _localModifedTime;
    private DateTime _remoteModifiedTime;
    private WebRequestState _requestState;
    
    public DynamicResLoad()
    {
        if (_instance != null)
        {
            return;
        }
        
        _instance = this;
    }

    //新加载线程
    private static System.Threading.Thread _newThread = null;
    private bool _newThreadEnd; 
    /// <summary>
    /// Starts at most one background reader because the thread field is static; later calls are
    /// ignored until LoadEnd clears it.
    /// </summary>
    public void AddThread()
    {
        if (_newThread != null)
            return;
        _newThreadEnd = false;
        _newThread = new System.Threading.Thread
            (new System.Threading.ThreadStart(_ThreadCallback));
        _newThread.IsBackground = true;
        _newThread.Start();
    }
    private void _ThreadCallback()
    {
        while (true)
        {
            // The identity check makes a thread exit once LoadEnd has cleared or replaced the
            // static field, so an old reader does not keep running beside a new one.
            if (_newThreadEnd || _newThread != System.Threading.Thread.CurrentThread)
            {
                break;
            }
            _ToReadStream();
            System.Threading.Thread.Sleep(20);
        }
    }

    private void _ToReadStream()
    {
        try
        {
            S_Stream.Read(_stream);
        }
        catch (Exception e)
        {
            // Read errors are only logged with the head entry's file name; the buffer keeps its
            // partial length and the state stays LOADING.
            UnityEngine.Debug.LogWarning("_TryLoad" + _loadDic[_loadList[0]] + " Error/" + e);
        }
    }

    private static DynamicResLoad _instance;
    public static DynamicResLoad Instance
    {
        get 
        {
            if (_instance == null)
            {
                new DynamicResLoad();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Works as a polling step that must be called repeatedly; RESPONSING has no case, so nothing
    /// happens while the response is pending.
    /// </summary>
    public void Update()
    {
        if(_loadList.Count == 0)
        {
            return;
        }

        switch(_requestState)
        {
            case WebRequestState.WAITING:

                if(_loadList.Count != 0)
                {
                    LoadStart();
                }
                break;

            case WebRequestState.LOADING:

                bool complated = _TryLoad();
                if(complated)
                {
                    _requestState = WebRequestState.COMPLETED;
                }
                break;

            case WebRequestState.COMPLETED:
            case WebRequestState.EXCEPTION:

                // The callback receives the URL, not the file name, for both success and failure,
                // before the entry is dropped.
                OnLoadComplateCallback.Invoke(_loadList[0]);
                _Remove(0);

                if(_loadList.Count != 0)
                {
                    _requestState = WebRequestState.WAITING;
                }
                else
                {
                    _requestState = WebRequestState.NONE;
                }
                break;

            default: break;

        }
    }

    /// <summary>
    /// A URL already queued is ignored; an idle loader is woken by moving from NONE to WAITING,
    /// while one in progress keeps its state.
    /// </summary>
    public void Load(string path, string file)
    {
        _Add(path,file);
        if (_requestState == WebRequestState.NONE)
        {
            _requestState = WebRequestState.WAITING;
        }
    }

    private void _Add(string path, string file)
    {
        if (!_loadDic.ContainsKey(path))
        {
            _loadDic.Add(path, file);
            _loadList.Add(path);
        }
    }

    /// <summary>
    /// 移除指定加载 只要调用过StartLoad后都不能再移除 调用End()
    /// </summary>
    /// <param name="index"></param>
    private void _Remove(int index)
    {
        if(index >= _loadList.Count)
        {
            return;
        }
        if(_loadDic.ContainsKey(_loadList[index]))
        {
            _loadDic.Remove(_loadList[index]);
            _loadList.RemoveAt(index);
        }
    }

    public void LoadStart()
    {

        if(_loadList.Count == 0)
        {
            return;
        }

        AddThread();

        _requestState = WebRequestState.RESPONSING;
        _webRequest = WebRequest.Create(_loadList[0]) as HttpWebRequest;
        _webRequest.UserAgent = "MSIE";
        // The response is handled on another thread in _OnResponsed, and Update idles in
        // RESPONSING until that sets the next state.
        _webRequest.BeginGetResponse(new AsyncCallback(_OnResponsed),null);
    }

    public void LoadEnd()
    {
        // Clears the static field as well as the flag, so the reader loop exits and AddThread can
        // start a fresh one.
        _newThreadEnd = true;
        _newThread = null;
        _requestState = WebRequestState.NONE;
        _loadList.Clear();
        _loadDic.Clear();
        _webRequest = null;
        _webResponse = null;
    }

    private void _OnResponsed(IAsyncResult result)
    {
        try
        {
            _webResponse = _webRequest.EndGetResponse(result) as HttpWebResponse;
        }
        catch(Exception e)
        {
            UnityEngine.Debug.LogError(e.Message);
            _requestState = WebRequestState.EXCEPTION;
            return;
        }
        _remoteModifiedTime = _webResponse.LastModified;
        // A server copy that is not newer than the local time counts as already done, so nothing
        // is downloaded.
        if(_localModifedTime >= _remoteModifiedTime)
        {
            _webResponse.Close();
            _webRequest = null;
            _webResponse = null;
            _requestState = WebRequestState.COMPLETED;
        }
        else
        {
            _stream = _webResponse.GetResponseStream();
            S_Stream.Reset();
            
            // Reset comes before Size so IsComplete stays false until the reader has filled
            // exactly ContentLength bytes.
            S_Stream.Size = (int)_webResponse.ContentLength;

            _requestState = WebRequestState.LOADING;
        }
    }

    private bool _TryLoad()
    {
        if (S_Stream.IsComplete)
        {
            S_Stream.SaveAs(
                LoadManager.GetDynamicAssetsPath(_loadDic[_loadList[0]]),
                    _remoteModifiedTime);

            _webResponse.Close();
            _stream.Close();

            _webRequest = null;
            _webResponse = null;
            _stream = null;
                       
            _requestState = WebRequestState.COMPLETED;
            return true;
        }
        else
        {
            return false;
        }
    }
    public delegate void DynamicResLoadCallback(object data);
}
