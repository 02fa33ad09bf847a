/*
 * Loads files from a directory into memory and turns their contents into typed objects on demand,
 * in three layers: LoadDirB maps file names to LoadFileB, LoadFileB maps object names to
 * LoadObjData, and LoadObjData builds and caches a LoadObjType from the raw bytes or object it
 * holds. A caller registers a file with loadRes, or lets loadsingleObj register it on first use,
 * and then asks for an object by file name and object name. Each LoadFileB keeps a reference to
 * its directory and reads from the directory name plus "/" plus its own name. LoadDir is the
 * disk-backed directory whose IsFileExist checks the file system.
 */
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Holds the local and server URLs that LoadFileB.Initional(string, string) sets, with fields for
/// progress and byte data.
/// </summary>
public class DownloadB
{
    public float progress;
    public string Name;
    public string localurl;
    public string serveurl;
    public byte[] buffer;
    public byte[] content;

    public DownloadB()
    {

    }
}
/// <summary>
/// 自文件夹
/// 该类习惯使用为继承后派生方式使用
/// </summary>
public class LoadDirB
{
    public string Name;
    /// <summary>
    /// Keyed by file name; each name is registered once, since both loadRes overloads skip names
    /// already present.
    /// </summary>
    protected Dictionary<string, LoadFileB> loadfs;

    public LoadDirB()
    {

    }
    public LoadDirB(string _name)
    {
        Name = _name;
        loadfs = new Dictionary<string, LoadFileB>();
    }

    /// <summary>
    /// 文件的数量
    /// </summary>
    public int FileCount
    {
        get
        {
            return loadfs.Count;
        }
    }
    /// <summary>
    /// 各个文件实体
    /// </summary>
    public List<string> files
    {
        get
        {
            // Returns a copy of the keys, so callers can change the list without touching the
            // registry.
            return new List<string>(this.loadfs.Keys);
        }
    }
    /// <summary>
    /// 加载文件并登记其中的对象
    /// </summary>
    public virtual void loadRes<T>(string _name, string objname) where T : LoadFileB, new()
    {
        //如果不存在
        if (!loadfs.ContainsKey(_name) && IsFileExist(_name))
        {
            // A file is registered only when its name is new and IsFileExist accepts it; the base
            // IsFileExist returns false, so a subclass must override it before anything can be
            // added.
            LoadFileB lf = new T();
            // Initional must come before loadRes, because it creates the object map and sets the
            // directory that Loadbytes reads from.
            lf.Initional(this);
            lf.Name = _name;
            // Reads the whole file now and stores its bytes under objname.
            lf.loadRes(objname);
            loadfs.Add(_name, lf);
        }
    }
    /// <summary>
    /// 设置loadfile
    /// </summary>
    public virtual void loadRes<T>(string _name) where T : LoadFileB, new()
    {
        //如果不存在
        if (!loadfs.ContainsKey(_name) && IsFileExist(_name))
        {
            LoadFileB lf = new T();
            lf.Initional(this);
            lf.Name = _name;
            // No object is read here; the base loadReses only clears the new file's empty object
            // map.
            lf.loadReses();
            loadfs.Add(_name, lf);
        }
    }
    public virtual void loadReses()
    {
        // Empties the registry without disposing the files already in it.
        loadfs.Clear();
    }
    
    /// <summary>
    /// 直接返回对应的对象
    /// </summary>
    public virtual object loadsingleObj<T>(string filename, string objname) where T : LoadObjType, new()
    {

        // Returns null when the file is neither registered nor accepted by IsFileExist, or when
        // the registered file has no object of that name.
        if (loadfs.ContainsKey(filename))
        {
            LoadFileB f = loadfs[filename];
            return f.loadObj<T>(objname);
        }
        else
        {
            if (IsFileExist(filename))
            {
                // Registers the file as a plain LoadFileB holding objname, then calls itself once;
                // the second call finds the file in loadfs and returns from the first branch.
                loadRes<LoadFileB>(filename,objname);
                return loadsingleObj<T>(filename,objname);
            }
        }

        return null;
    }


    public virtual void Dispose()
    {
        foreach (LoadFileB f in loadfs.Values)
        {
            f.Dispose();
        }
    }
    /// <summary>
    /// By default no file exists; subclasses override this to allow registration.
    /// </summary>
    public virtual bool IsFileExist(string _name)
    {
        return false;
    }
}

/// <summary>
/// 当前文件下
/// </summary>
public class LoadFileB
{
    public string Name;
    public string localurl;

    //变成通用的类型
    protected Dictionary<string, LoadObjData> _loadObj;

    //指向上层类
    protected LoadDirB loaddir;


    protected DownloadB download;



    /// <summary>
    /// 加载通用文件
    /// </summary>
    public LoadFileB()
    {

    }
    public void Initional(LoadDirB _loaddir)
    {
        loaddir = _loaddir;
        _loadObj = new Dictionary<string, LoadObjData>();


    }
    public virtual void loadRes(string _name)
    {
        //如果不存在
        if (!_loadObj.ContainsKey(_name))
        {
            LoadObjData obj = new LoadObjData();
            obj.Initional(_name);
            obj.loadRes(Loadbytes());
            _loadObj.Add(_name, obj);
        }
    }
    public virtual void loadReses()
    {
        _loadObj.Clear();
    }
    public virtual object loadObj<T>(string _name) where T : LoadObjType, new()
    {
     if (_loadObj.ContainsKey(_name))
     {
	    LoadObjData lo = _loadObj[_name];
		return lo.loadObj<T>();
	 }
     return null;
    }
    //Loadbytes不适用于video音频资源等文件格式，小文件适用
    protected virtual byte[] Loadbytes()
    {
        // Reads the entire file into one array, so memory use equals the file size.
        FileStream fs = File.OpenRead(loaddir.Name + "/" + Name);
        byte[] datas = new byte[fs.Length];
        fs.Read(datas, 0, datas.Length);
        fs.Seek(0, SeekOrigin.Begin);//form文件开始为起点移动0位置
        fs.Dispose();
        fs.Close();
        return datas;
    }

    //从WWW中下载资源适用
    public virtual void Initional(string localurl,string serveurl)
    {
        // Only prepares a DownloadB with the two URLs; nothing is fetched here.
        download = new DownloadB();
        download.localurl = localurl;
        download.serveurl = serveurl;
    }
    public virtual void Dispose()
    {
        // Passes disposal down to each object, which drops its built content.
        foreach (LoadObjData data in _loadObj.Values)
        {
            data.Dispose();
        }
    }
}


public class LoadObjData
{
    public string Name;

    protected object datao;
    protected byte[] datad;

    /// <summary>
    /// Built on the first loadObj call and reused after that, so later calls return the same
    /// content even if they ask for a different T.
    /// </summary>
    protected LoadObjType content;

    public LoadObjData()
    {

    }

    public void Initional(string _name)
    {
        Name = _name;
    }
    public virtual void loadRes(object _content)
    {
        datao = _content;
    }
    public virtual void loadRes(byte[] _content)
    {
        datad = _content;
    }
    public System.Object loadObj<T>() where T : LoadObjType, new()
    {
        if (content == null)
        {
            content = new T();
            // An object source takes priority over bytes; if neither is set, or the byte array is
            // empty, content stays a fresh T and loadObj returns whatever it holds, which is null
            // for LoadObjTxt.
            if (datao != null)
            {
                content.InitObj(datao);
            }
            else
            {
                if (datad != null && datad.Length > 0)
                {
                    content.InitObj(datad);
                }
            }
        }
        return content.loadObj();
    }
    public virtual void Dispose()
    {
        // Drops only the built content; datao and datad stay, so a later loadObj rebuilds from
        // them.
        content = null;
    }
}

public class LoadObjTxt : LoadObjType
{
    //构造函数
    public LoadObjTxt()
    {
    }

    public override void InitObj(object data)
    {
        if (content == null)
        {
            // Expects a Unity TextAsset; any other type makes the cast throw InvalidCastException.
            TextAsset source = (TextAsset)data;
            content = source.text;
        }
    }
    public override void InitObj(byte[] data)
    {
        // Content is set once; later calls with new data are ignored.
        if (content != null)
        {
            return;
        }
        if (data != null && data.Length > 0)
        {
            // Decodes the bytes as UTF-8, e.g. 0x68 0x69 become "hi".
            string source = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
            content = source;
        }
    }
}

public class LoadObjType
{
    /// <summary>
    /// Stays null until a subclass InitObj fills it; the base InitObj overloads leave it untouched.
    /// </summary>
    protected object content;

    public LoadObjType()
    {
    }
    public virtual void InitObj(object data)
    {
    }
    public virtual void InitObj(byte[] data)
    {
    }
    public System.Object loadObj()
    {
        return content;
    }
}
/// <summary>
/// 自封装的文件夹
/// </summary>
public class LoadDir : LoadDirB
{
    public LoadDir(string _name):base(_name)
    {

    }

    public override void loadReses()
    {
        // Clears the registry, then registers every matching file in the directory without reading
        // its contents.
        base.loadReses();
        //如果文件存在
        if (Directory.Exists(Name))
        {
            DirectoryInfo di = new DirectoryInfo(Name);
            //获取 txt文件
            string[] files = Directory.GetFiles(Name, "*txt");

            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fi = new FileInfo(files[i]);
                LoadFileB lf = new LoadFile();
                lf.Initional(this);
                lf.Name = fi.Name;
                // Indexer assignment replaces an entry with the same name instead of throwing as
                // Add would.
                loadfs[fi.Name] = lf;
                lf.loadReses();
            }
        }
    }

    public override bool IsFileExist(string _name)
    {
        //检查这个文件是否存在于文件夹中
        string filename = System.IO.Path.Combine(Name, _name);
        // Logs the combined path on each check; Path.Combine adds the separator, so "Data" and
        // "a.txt" give Data, a separator, then a.txt.
        Debug.Log(filename);
        return File.Exists(filename);
    }
}
