/*
 * Holds the AR game state that several managers share: a list of active prop-state ids and the
 * current answer state. Listeners for each kind sit in their own list, and duplicate delegates are
 * refused. Each setter changes the state first and then calls every listener in the order they
 * were added. Prop listeners get the live internal list, the same object GetPropState returns, so
 * they see later changes too.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public class ARGameState
{
    /// <summary>
    /// Starts as { 0 } in the constructor and never holds duplicates, because SetPropState adds
    /// only missing values.
    /// </summary>
    private List<int> PropState;
    private AnsState AState;
    private List<UnityAction<object>> OnAnsStateChange;
    private List<UnityAction<object>> OnPropStateChange;
    public ARGameState()
    {
        OnAnsStateChange = new List<UnityAction<object>>();
        OnPropStateChange = new List<UnityAction<object>>();
        PropState = new List<int>() { 0 };
        AState = AnsState.None;
    }

    #region 道具状态
    public void SetPropState(int _propState)
    {
        if (!PropState.Contains(_propState))
        {
            PropState.Add(_propState);
        }

        // Listeners fire even when the value was already present, so setting the same value again
        // still notifies.
        for (int i = 0;i < OnPropStateChange.Count;i++)
        {
            OnPropStateChange[i](PropState);
        }

    }
    public void DelPropState(int _propState)
    {
        if (PropState.Contains(_propState))
        {
            PropState.Remove(_propState);
        }
        // Listeners fire whether or not the value was present and removed.
        for (int i = 0; i < OnPropStateChange.Count; i++)
        {
            OnPropStateChange[i](PropState);
        }
    }
    public List<int> GetPropState()
    {
        return PropState;
    }
    #endregion

    #region 答案状态
    public void SetAnsState(AnsState _ansState)
    {
       AState=  _ansState;
        // Listeners fire even when the new state equals the old one.
        for (int i = 0; i < OnAnsStateChange.Count; i++)
        {
            OnAnsStateChange[i](AState);
        }
    }
    public AnsState GetAnsState()
    {
        return AState;
    }
    #endregion
    #region 添加事件
    public void AddAnsCallback(UnityAction<object> callback)
    {
        if (!OnAnsStateChange.Contains(callback))
        {
            OnAnsStateChange.Add(callback);
        }
    }
    public void AddPropCallback(UnityAction<object> callback)
    {
        if (!OnPropStateChange.Contains(callback))
        {
            OnPropStateChange.Add(callback);
        }
    }
    public void RemoveAnsCallback(UnityAction<object> callback)
    {
        if (OnAnsStateChange.Contains(callback))
        {
            OnAnsStateChange.Remove(callback);
        }
    }
    public void RemovePropCallback(UnityAction<object> callback)
    {
        if (OnPropStateChange.Contains(callback))
        {
            OnPropStateChange.Remove(callback);
        }
    }
    #endregion
    /// <summary>
    /// Only the listener lists are cleared; the prop list and answer state keep their values.
    /// </summary>
    public void Dispose()
    {
        OnAnsStateChange.Clear();
        OnPropStateChange.Clear();
    }
}
