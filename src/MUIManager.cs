/*
 * Keeps a list of type strings for each registered object; registering the same pair again adds
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections;



public class MUIManager
{
    /// <summary>
    /// 注册当前对象的类型
    /// </summary>
    Dictionary<System.Object, ArrayList> methodNames;
    public MUIManager() {
        methodNames = new Dictionary<object, ArrayList>();
    }
    /// <summary>
    /// 1.注册当前对象的类型
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="type"></param>
    public void registor(System.Object obj, String type) {
        // The first call for an object creates its list, later calls reuse it, and the Contains
        // check keeps each type string once.
        ArrayList a;
        if (!methodNames.ContainsKey(obj)) {
            a = new ArrayList();
            methodNames[obj] = a;
        }
        else {
            a = methodNames[obj];
        }
        if (!a.Contains(type)) {
            a.Add(type);

        }
    }
	
    public void dispatch() {
        
    }

}
/// <summary>
/// 数据处理
/// </summary>
public class MainGameFacade
{
    IUserHandle UHandle;
    
}
