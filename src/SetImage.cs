using UnityEngine;

/// <summary>
/// AR 图集画布的标记组件
/// </summary>
public class SetImage : MonoBehaviour
{
}
