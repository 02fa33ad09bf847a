/*
 * A LoadFileB that opens the AssetBundle file at loaddir.Name + "/" + Name and hands out its
 * assets by name, cast to T. The result is null when no bundle is open or the cast fails.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;

public class LoadFileBundle : LoadFileB
{
    private AssetBundle bundle;

    public LoadFileBundle()
    {
    }

    public override void loadReses()
    {
        base.loadReses();
        string path = loaddir.Name + "/" + Name;
        this.bundle = AssetBundle.LoadFromFile(@path);
    }

    /// <summary>
    /// _name is unused; this reopens the same bundle file.
    /// </summary>
    public override void loadRes(string _name)
    {
        string path = loaddir.Name + "/" + Name;
        this.bundle = AssetBundle.LoadFromFile(@path);
    }

    public override object loadObj<T>(string _name)
    {
        if (this.bundle != null)
        {
            T obj = this.bundle.LoadAsset(_name)as T;
            return obj;
        }
        return null;
    }

    protected override byte[] Loadbytes()
    {
        return null;
    }

    public override void Dispose()
    {
        base.Dispose();
        if (this.bundle != null)
        {
            // Passing true also unloads the assets already loaded from the bundle.
            this.bundle.Unload(true);
        }
    }
}
