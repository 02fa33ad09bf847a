/// <summary>
/// Loads one file's bytes through Loadbytes, wraps them in a LoadObjData named after the file and
/// caches it under Name. loadRes loads only for its own name and only once.
/// </summary>
public class LoadFile : LoadFileB
{
    public LoadFile()
    {
    }

    public override void loadRes(string _name)
    {
        if (_name == Name && !_loadObj.ContainsKey(_name))
        {
            loadReses();
        }
    }

    public override void loadReses()
    {
        base.loadReses();
        byte[] bytes = Loadbytes();
        LoadObjData loadobj = new LoadObjData();
        loadobj.Initional(Name);
        loadobj.loadRes(bytes);
        _loadObj[Name] = loadobj;
    }
}
