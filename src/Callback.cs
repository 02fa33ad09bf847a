/*
 * Keeps, for each integer state, a list of UnityAction<object> listeners and calls them in
 * registration order when that state is run. States 0 to 10 start with empty lists, and any other
 * state gets one on its first AddCallback.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class Callback
{
	private Dictionary<int, List<UnityAction<object>>> callback;

	public Callback()
	{
		this.callback = new Dictionary<int, List<UnityAction<object>>>();
		for (int i = 0; i < 11; i++)
		{
			this.callback[i] = new List<UnityAction<object>>();
		}
	}

	public void RunCallback(int State, object data)
	{
		// A state with no list is ignored rather than throwing.
		if (this.callback.ContainsKey(State))
		{
			for (int i = 0; i < this.callback[State].Count; i++)
			{
				this.callback[State][i](data);
			}
		}
	}

	public void AddCallback(int State, UnityAction<object> data)
	{
		if (!this.callback.ContainsKey(State))
		{
			this.callback[State] = new List<UnityAction<object>>();
		}
		// The same delegate is stored once, so adding it again has no effect.
		if (!this.callback[State].Contains(data))
		{
			this.callback[State].Add(data);
		}
	}

	public void deleteCallback(int State, UnityAction<object> data)
	{
		// Removing an unregistered delegate or an unknown state does nothing.
		if (this.callback.ContainsKey(State) && this.callback[State].Contains(data))
		{
			this.callback[State].Remove(data);
		}
	}

	public void Dispose()
	{
		this.callback.Clear();
	}
}
