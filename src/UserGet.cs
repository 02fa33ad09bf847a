/*
 * Class with no state or behaviour beyond an empty parameterless constructor.
 */
using UnityEngine;

public class UserGet
{

    public UserGet()
    {
        
    }
}
