/*
 * Contract for spending one prop by index, with an optional object callback.
 */
using UnityEngine;
public  interface IUseProp
{
    void useprop(int pindex,UnityEngine.Events.UnityAction<object> call=null);
}
