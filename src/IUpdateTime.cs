/*
 * Abstract ISystem whose Update only calls the base Update, for subclasses to extend.
 */
using UnityEngine;

public abstract class IUpdateTime : ISystem {
	
	public override void Update()
	{
		base.Update();

    }
}
