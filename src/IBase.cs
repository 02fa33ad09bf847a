/// <summary>
/// 系统基接口
/// </summary>
public interface IBase
{
}
