/*
 * Class with no state or behaviour beyond an empty parameterless constructor.
 */
using UnityEngine;
using UnityEngine.Events;

public class UserSet
{
    public UserSet()
    {

    }
}
