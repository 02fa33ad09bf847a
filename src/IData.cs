/*
 * Reads and writes a subclass's public instance properties by name through reflection, matching
 * names regardless of case. Unknown names are ignored on write and give null on read.
 */
using System.Reflection;
using System;

public class IData : ISystem
{
	public string NAME = "IData";

	public  virtual void AddValue(string type,object data)//设置对应的内部属性
	{
		BindingFlags flag =BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase;
		Type t= this.GetType();

		PropertyInfo property = FindProperty(t, type, flag);

		if (property != null)//能够找到对应属性才设置
		{
			// SetValue throws if data does not fit the property type or the property has no
			// setter.
			property.SetValue (this, data, null);
		}
	}

	public virtual object GetValue(string type, BindingFlags t = BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase)//获取对应的内部属性
	{
		Type type1 = this.GetType();
		PropertyInfo property = FindProperty(type1, type, t);
		if (property != null)
		{
			return property.GetValue(this, null);
		}
		return null;
	}


	//与 Mono 一致：忽略大小写匹配到多个属性时，取派生层级最深的那个
	static PropertyInfo FindProperty(Type t, string name, BindingFlags flags)
	{
		for (; t != null; t = t.BaseType)
		{
			// Checking one type level at a time returns the most derived declaration first, so a
			// property redeclared in a subclass wins over the base one.
			PropertyInfo p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
			if (p != null) return p;
		}
		return null;
	}

	public virtual void Initional(object data)
	{
	}


	public virtual bool SetAttrValue(object data )
	{
		return false;
	}

	//基类 init
	public override void Init()
	{

	}

	//基类dispose
	public override void Dispose()
	{
	}
}
