/************************************
 * 中介类
 * 管理游戏内所有单例对象
 *  *****************/

using System;
using System.Collections;
using System.Reflection;

/// <summary>
/// Name-keyed registry of shared objects behind a lock. Init must run first because it creates the
/// map, and Dispose only empties it.
/// </summary>
public class Mediator : ISystem
{
    public static Mediator Instance;
    private Hashtable map;

    public Mediator()
    {
    }

    public override void Init()
    {
        this.map = new Hashtable();
    }

    public override void Dispose()
    {
        this.map.Clear();
    }

    /// <param name="_name">对象类名注册</param>
    public void RegistorObject<T>(string _name, T t)
    {
        lock (this)
        {
            // The first registration wins; a second object under the same name is ignored without
            // error.
            if (!this.map.Contains(_name))
            {
                this.map.Add(_name, t);
            }
        }
    }

    /// <summary>
    /// 获得已经注册的对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="_name"></param>
    /// <returns></returns>
    public T GetRegstorObject<T>(string _name)
    {
        lock (this)
        {
            T result = default(T);
            // The object is returned only when T's simple type name equals the key, as in
            // GetRegstorObject<UserSystem>("UserSystem"). Any other key gives default(T).
            if (this.map.Contains(_name) && typeof(T).Name == _name)
            {
                result = (T)this.map[_name];
            }
            return result;
        }
    }

    /// <summary>
    /// 方法调用
    /// </summary>
    /// <param name="_name">类名</param>
    /// <param name="methodname">方法名</param>
    public object CallMethod(string _name, string methodname)
    {
        return this.CallMethod(_name, methodname, new object[0]);
    }

    public object CallMethod(string _name, string methodname, object[] data)
    {
        lock (this)
        {
            object result = null;
            if (this.map.Contains(_name))
            {
                // The key doubles as the type name, so it must be one Type.GetType can resolve.
                // The method is found by name among public instance methods and receives data as
                // its arguments, and an unregistered key throws instead.
                Type type = Type.GetType(_name);
                result = type.InvokeMember(methodname, BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, this.map[_name], data);
            }
            else
            {
                throw new MethodAccessException("方法或类名引用错误！");
            }

            return result;
        }
    }
}
