/// <summary>
/// 表的查询接口（IBaseTable 实现）
/// </summary>
public interface BaseTableCtrl
{
    object GetSingleObj(params object[] data);
    object GetObjFromIndex(int _index);
    int GetTableCount();
}
