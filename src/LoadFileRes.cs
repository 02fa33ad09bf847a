/*
 * Per-file loader that reads a Unity object from Resources instead of bytes and caches a
 * LoadObjData under its own Name; Loadbytes returns null.
 */
using UnityEngine;

public class LoadFileRes : LoadFileB
{
    public LoadFileRes()
    {
    }

    public override void loadReses()
    {
        base.loadReses();
        // The path takes the form directory name, '/', file name.
        string path = loaddir.Name + "/" + Name;
        Object o = Resources.Load<Object>(path);
        LoadObjData loadobj = new LoadObjData();
        loadobj.Initional(Name);
        loadobj.loadRes(o);
        _loadObj[Name] = loadobj;
    }

    protected override byte[] Loadbytes()
    {
        return null;
    }
}
