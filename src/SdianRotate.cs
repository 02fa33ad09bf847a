using UnityEngine;
/// <summary>
/// Sdian rotate.
/// 负责把按钮 旋转到 相机的 位置
/// </summary>
public class SdianRotate : MonoBehaviour
{

	// Use this for initialization
	public bool isreverse;
	void Start ()
	{
		Vector3 vec = GameTool.GetComp<UIRoot>(transform).transform.position - transform.position;
		float delta = Vector3.Angle (Vector3.up, vec);
		transform.localEulerAngles = isreverse?new Vector3 (-delta, 0, 0):new Vector3 (delta, 0, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
