using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;

public class GameTool
{
    public static bool USRbool(bool isb, bool isv, ref bool isvb, bool isvc)
    {
        if (isb == isv)
        {
            isvb = isvc;
        }
        return isb;
    }

    /// <summary>
    /// 是否是基类
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool IsEqualBaseType(object obj, string name)
    {
        return IsInBaseClass(obj.GetType(), name);
    }

    public static bool InvokeMethod(object obj, string name, params object[] data)
    {
        return InvokeMethod(obj, name, BindingFlags.IgnoreCase | BindingFlags.Public, data);
    }

    /// <summary>
    /// 通过反射调用方法
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="name"></param>
    /// <param name="t"></param>
    /// <param name="data"></param>
    public static bool InvokeMethod(object obj, string name, BindingFlags t, params object[] data)
    {
        bool bo = false;
        if (obj != null)
        {
            Delegate a = (Delegate)obj;
            a.Method.Invoke(a.Target, data);
            bo = true;
        }
        return bo;
    }

    /// <summary>
    /// 是否是委托类
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="paramaNum"></param>
    /// <returns></returns>
    public static bool IsDelegate(object obj, int paramaNum = 0)
    {
        if (IsEqualBaseType(obj, "MulticastDelegate"))
        {
            string[] str = obj.GetType().Name.Split('`');
            if (paramaNum == 0)
            {
                if (str.Length == 1)
                    return true;
            }
            else
            {
                if (str.Length > 1 && str[str.Length - 1] == paramaNum.ToString())
                {
                    return true;
                }
            }
        }
        return false;

    }

    /// <summary>
    /// 调用委托回调函数
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    public static bool InvokeCallback(object obj, params object[] data)
    {
        return InvokeMethod(obj, "Invoke", data);
    }

    /// <summary>
    /// 是否是继承 类
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="_name"></param>
    /// <returns></returns>
    public static bool IsEqualInterface(object obj, string _name)
    {
        Type i = obj.GetType().GetInterface(_name);
        return i != null;
    }

    /// <summary>
    /// 是否相等
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="className"></param>
    public static bool IsEqualClass(object obj, string className)
    {
        className = className.ToLower();
        string cn = obj.GetType().Name.ToLower();
        return cn == className;
    }

    /// <summary>
    /// 获得 _Object 对象 基类自定义 name
    /// 已优化为递归递增
    /// </summary>
    /// <param name="type"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool IsInBaseClass(Type type, string name)
    {
        string className = name.ToLower();
        bool ist = false;
        string Tname = type.Name;

        Tname = Tname.ToLower();

        if (Tname == "object")
        {
            return false;
        }
        if (Tname == className)
        {
            return true;
        }

        string baseType = type.BaseType == null ? string.Empty : type.BaseType.Name;
        baseType = baseType.ToLower();
        if (string.IsNullOrEmpty(baseType))
        {
            return false;
        }
        if (baseType != "object")
        {
            if (baseType == className)
            {
                ist = true;
            }
            else
            {
                ist = IsInBaseClass(type.BaseType, className);
            }

        }
        return ist;
    }

    /// <summary>
    /// 返回包含所有继承某类属性 值 对象的引用数组
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="_name"></param>
    /// <param name="t"></param>
    /// <returns></returns>
    public static object[] GetPropertyobjs(object obj, string _name, [Optional, DefaultParameterValue(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase)] BindingFlags t)
    {
        List<object> list = new List<object>();
        PropertyInfo[] infos = obj.GetType().GetProperties(t);
        for (int i = 0; i < infos.Length; i++)
        {
            if (infos[i].PropertyType == null)
            {
                continue;
            }
            if (IsInBaseClass(infos[i].PropertyType, _name))
            {
                list.Add(infos[i].GetValue(obj, null));
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// Find the specified component on the game object or one of its parents
    /// </summary>
    static public T GetComp<T>(Transform Trans) where T : Component
    {
        if (Trans == null)
        {
            return null;
        }
        T t = Trans.GetComponent<T>();
        if (t == null)
        {
            t = GetComp<T>(Trans.parent);
        }
        return t;
    }

    /// <summary>
    /// Find the specified component on the game object or one of its parents
    /// </summary>
    static public void GetCompP<T>(Transform Trans, ref List<T> coms) where T : Component
    {
        if (Trans == null)
        {
            return;
        }
        T t = Trans.GetComponent<T>();
        if (t != null && !coms.Contains(t))
        {
            coms.Add(t);
        }
        GetCompP<T>(Trans.parent, ref coms);
    }
}
