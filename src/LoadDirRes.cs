/*
 * Directory loader backed by Unity Resources. loadReses loads each asset under the folder Name
 * into its own LoadFileRes, and IsFileExist probes one asset by loading and then unloading it.
 */
using System;
using UnityEngine;

public class LoadDirRes : LoadDirB
{
    public LoadDirRes(string _name)
        : base(_name)
    {
    }

    public override void loadReses()
    {
        UnityEngine.Object[] objRes = Resources.LoadAll<UnityEngine.Object>(Name + "/");

        for (int i = 0; i < objRes.Length; i++)
        {
            var loadfile = new LoadFileRes();
            loadfile.Initional(this);
            // Name must be set before loadReses, which builds its path from it. Assets that share
            // a name overwrite the earlier entry.
            loadfile.Name = objRes[i].name;
            loadfs[objRes[i].name] = loadfile;
            loadfile.loadReses();
        }
    }
    public override bool IsFileExist(string _name)
    {
        bool b = false;
        UnityEngine.Object o = Resources.Load<UnityEngine.Object>(Name + "/" + _name);
        b = o != null;
        Resources.UnloadAsset(o);
        o = null;
    
        return b;
    }
}
