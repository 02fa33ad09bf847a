/*
 * Holds the static paths for config data and for the local user info file, plus a helper that
 * writes a byte buffer to a file path, first creating the missing folder.
 */
using System;
using UnityEngine;
public class ConfigTable
{
    public ConfigTable()
    {
    }

    //本地用户信息存放路径
    public static string UserInfoLocalUrl = Application.persistentDataPath +  "/UserInfo.txt";
    //服务器用户信息存放的路径
    public static string UserInfoServeUrl =  string.Empty;

    //关卡配置表的路径
    public static string levelInfolocalUrl = "Config/LevelConfig";

    //问题集合的路径
    public static string QuestionInfoLocalUrl = "Config/Question";

    //获取所有Icon的路径
    public static string IconInfoLocalUrl = "Config/Icons";

    //读取对应的经验等级需要的Exp （经验表 肯定是没有数据库的一个配置表）
    public static string EmpiricalInfoLocalUrl = "Config/EmpiricalConfig";

    /// <summary>
    /// Like the other Config entries, this path is relative, while UserInfoLocalUrl is absolute
    /// under persistentDataPath.
    /// </summary>
    public static string IconPosuRL = "Config/IconPosConfig";

    /// <summary>
    /// 将数据，写入电脑的某一个路径
    /// </summary>
    /// <param name="buffer">数据</param>
    /// <param name="offset">偏移量 0</param>
    /// <param name="url">写入的路径</param>
    public static void WriteLocal(byte[] buffer, int offset, string url)
    {
        //1、判断文件是否存在不存在 需要创建。
        System.IO.FileInfo file = new System.IO.FileInfo(url);
        // The folder is only checked when the file is missing; it is cut at the last "/", so
        // "a/b/UserInfo.txt" gives "a/b/".
        if(!file.Exists)
        {
            //得到文件夹路径
            string directoryStr = url.Substring(0, url.LastIndexOf("/")+ 1);
            //得到对应的文件夹路径 判断对应路径的文件夹是否存在
            if (!System.IO.Directory.Exists(directoryStr))
            {
                System.IO.Directory.CreateDirectory(directoryStr);
            }
        }
        //写数据到对应路径的文件里面
        System.IO.FileStream FS = new System.IO.FileStream(url, System.IO.FileMode.Create);
        // FileMode.Create empties any existing file first; count is the whole buffer length, so
        // only offset 0 fits, and a larger offset makes Write throw.
        FS.Write(buffer, offset, buffer.Length);
        FS.Close();
        FS.Dispose();
    }

}
