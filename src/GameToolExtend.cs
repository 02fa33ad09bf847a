/*
 * Extension wrappers that let an object or a Type call GameTool's checks as instance methods. Each
 * one passes its arguments through unchanged and returns GameTool's result.
 */
using System;

namespace COD
{
    /// <summary>
    /// GameTool 检查方法的扩展写法
    /// </summary>
    public static class GameToolExtend
    {
        /// <summary>
        /// paramaNum defaults to 0 and is passed on as given.
        /// </summary>
        public static bool IsDelegate(this object obj, int paramaNum = 0)
        {
            return GameTool.IsDelegate(obj, paramaNum);
        }

        public static bool IsEqualInterface(this object obj, string _name)
        {
            return GameTool.IsEqualInterface(obj, _name);
        }

        public static bool IsEqualClass(this object obj, string className)
        {
            return GameTool.IsEqualClass(obj, className);
        }

        public static bool IsInBaseClass(this Type type, string name)
        {
            return GameTool.IsInBaseClass(type, name);
        }
    }
}
