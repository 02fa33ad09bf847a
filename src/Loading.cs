/*
 * Lazily created singleton that carries load progress and a "LoadingUI" event. Callers register a
 * UI callback and dispatch data to it, and Dispose drops the event and the instance.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class Loading
{
    private static Loading _instance;
    private EventSystem eventSystem;

    public float _progress = 0f;

    public float Progress
    {
        get
        {
            return _progress;
        }
    }

    public static Loading Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Loading();
                return _instance;
            }
            return _instance;
        }
    }

    private Loading()
    {
        // Each instance owns its own EventSystem, so callbacks registered before Dispose are not
        // carried into the instance that the next Instance access creates.
        this.eventSystem = new EventSystem();
        this.eventSystem.Init();
    }

    public void registerLoadingUI(EventSystem.Callback callback)
    {
        this.eventSystem.registerEvent("LoadingUI", callback);
    }

    public void dispatchLoadingUI(object data)
    {
        // The data is wrapped in a one-element array that serves as the event's argument list.
        this.eventSystem.dispatchEvent("LoadingUI", new object[]
		{
			data
		});
    }

    public void Dispose()
    {
        this.eventSystem.deleteEvent("LoadingUI");
        this.eventSystem = null;
        _instance = null;
    }

    /// <summary>
    /// 设置加载进度
    /// </summary>
    /// <param name="progress"></param>
    public void SetLoadProgress(float progress)
    {
        // Stored as given; nothing clamps it or raises the event.
        _progress = progress;
    }
}
