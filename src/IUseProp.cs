using UnityEngine;
public  interface IUseProp
{
    void userprop(int pindex,UnityEngine.Events.UnityAction<object> call=null);
}
