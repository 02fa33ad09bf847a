global using AnsStaus = CscriptsV2.Ans.AnsStaus;

namespace CscriptsV2
{
    public class Ans
    {
        /// <summary>
        /// 答题回调的状态（Callback 的序号）
        /// </summary>
        public enum AnsStaus
        {
            Startqd = 1,//开始答题
            Nextqd = 2,//下一题
            Rightqd = 3,//答对
            Continueqd = 4,//继续答题
            Endthisqd = 5,//本题结束
            EndAllqd = 6,//全部结束
            Failedqd = 7,//失败
            UpTimeqd = 8,//计时
            FaSheICON = 10//发射图标
        }
    }
}
