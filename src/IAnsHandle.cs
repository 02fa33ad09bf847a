/*
 * Base for answer parts. Init(object) stores the shared AnsData, and Init(UnityAction<object>)
 * hands the stored data to a callback.
 */
using UnityEngine.Events;

public class IAnsHandle
{
    protected AnsData ansData;
    public void Init(object data)
    {
        ansData = (AnsData)data;
    }

    public void Init(UnityAction<object> call)
    {
        if (call!=null)
        {
            call(ansData); 
        }
    }

}
