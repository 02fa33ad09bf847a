using System.Reflection;
using System;

public class IData : ISystem
{
	public string NAME = "IData";

	public  virtual void AddValue(string type,object data)//设置对应的内部属性
	{
		BindingFlags flag =BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase;
		Type t= this.GetType();

		PropertyInfo property = t.GetProperty(type,flag);

		if (property != null)//能够找到对应属性才设置
		{
			property.SetValue (this, data, null);
		}
	}

	public virtual object GetValue(string type, BindingFlags t = BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase)//获取对应的内部属性
	{
		Type type1 = this.GetType();
		PropertyInfo property = type1.GetProperty(type,t);
		if (property != null)
		{
			return property.GetValue(this, null);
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
