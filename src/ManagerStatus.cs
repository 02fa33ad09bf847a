/*
 * Manager identifiers spaced 1000 apart, from CubeManager at 1000 to UserManager at 4000.
 */
using UnityEngine;

    public enum ManagerStatus
    {
        CubeManager=1000,
        EFFManager = 2000,
        PropManager=3000,
        UserManager=4000
    }
