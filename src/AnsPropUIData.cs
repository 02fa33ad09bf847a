/*
 * Extends AnsUIbaseData with a Transform field named box.
 */
using UnityEngine;

public class AnsPropUIData : AnsUIbaseData
{
    public Transform box;
}
