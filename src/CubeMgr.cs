/*
 * Launches answer cubes alternately from left and right spawn groups toward random end points, and
 * keeps a pool of spare cube objects. Init gathers spawn and end transforms from the child
 * hierarchy. InitSub then picks IAnsSys, IUserSet and ARFacade out of its arguments and hooks
 * FasheICON to the FaSheICON answer status. Each FasheICON call takes a pooled or newly
 * instantiated cube, places it at a start point and hands it its path, animator, duration and
 * answer data through its BaseBhv. ResCube and ClearICON put cubes back into the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Events;

public class CubeMgr : BaseMgr, IAnsFactory
{
    public RuntimeAnimatorController[] Anims;
    //发生Cube的点
    Transform Point;

    //收集回答土豆的点
    Transform AnsPoint;

    /// <summary>
    /// Init fills these with each direct child of a group and that child's own children; for
    /// example, a group with two children holding three each gives eight entries.
    /// </summary>
    List<Transform> LeftStartPoses;
    List<Transform> RightStartPoses;

    List<Transform> LeftEndPoses;
    List<Transform> RightEndPoses;

    /// <summary>
    /// Bounds of the random flight duration passed to each cube; Random.Range on floats may return
    /// either bound.
    /// </summary>
    public float minDuration;
    public float maxDuration;

    /// <summary>
    /// 存储的土豆对象
    /// </summary>
    List<GameObject> res = new List<GameObject>();
    /// <summary>
    /// 激活的土豆对象
    /// </summary>
    List<GameObject> resActive = new List<GameObject>();
    Transform Tran;
    IAnsSys ansSys;
    IUserSet userh;
    ARFacade facade;
    ARGameState arState;

    /// <summary>
    /// Flips on every launch, so consecutive cubes alternate sides, starting from the left.
    /// </summary>
    bool IsLeft = true;

    public override void Init(params object[] data)
    {
        LeftStartPoses = new List<Transform>();
        LeftEndPoses = new List<Transform>();
        Transform leftStart = transform.FindChild("11").transform.FindChild("fashe");
        Transform leftEnd = transform.FindChild("11").transform.FindChild("zhongdian");
        // Only two levels are walked: grandchildren are added, but deeper descendants are not.
        for (int i = 0; i < leftStart.childCount; i++)
        {
            LeftStartPoses.Add(leftStart.GetChild(i));
            for (int j = 0; j < leftStart.GetChild(i).childCount; j++)
            {
                LeftStartPoses.Add(leftStart.GetChild(i).GetChild(j));
            }
        }
        for (int i = 0; i < leftEnd.childCount; i++)
        {
            LeftEndPoses.Add(leftEnd.GetChild(i));
            for (int j = 0; j < leftEnd.GetChild(i).childCount; j++)
            {
                LeftEndPoses.Add(leftEnd.GetChild(i).GetChild(j));
            }
        }

        RightStartPoses = new List<Transform>();
        RightEndPoses = new List<Transform>();
        Transform rightStart = transform.FindChild("12").transform.FindChild("fashe");
        Transform rightEnd = transform.FindChild("12").transform.FindChild("zhongdian");
        for (int i = 0; i < rightStart.childCount; i++)
        {
            RightStartPoses.Add(rightStart.GetChild(i));
            for (int j = 0; j < rightStart.GetChild(i).childCount; j++)
            {
                RightStartPoses.Add(rightStart.GetChild(i).GetChild(j));
            }
        }
        for (int i = 0; i < rightEnd.childCount; i++)
        {
            RightEndPoses.Add(rightEnd.GetChild(i));
            for (int j = 0; j < rightEnd.GetChild(i).childCount; j++)
            {
                RightEndPoses.Add(rightEnd.GetChild(i).GetChild(j));
            }
        }

        Tran = transform;
        InitSub(data);
    }

    protected override void OnInit()
    {

    }

    protected override void InitSub(params object[] data)
    {
        // Arguments are matched by type name. ansSys is used below without a check, so an IAnsSys
        // must be among them.
        if (data != null)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if (GameTool.IsEqualBaseType(data[i], "IAnsSys"))
                {
                    ansSys = (IAnsSys)data[i];
                }
                if (GameTool.IsEqualInterface(data[i], "IUserSet"))
                {
                    userh = (IUserSet)data[i];
                }
                if (GameTool.IsEqualClass(data[i], "ARFacade"))
                {
                    facade = (ARFacade)data[i];
                    facade.Register(this);
                }
            }
        }

        AnsPoint = Camera.main.transform;
        Point = transform.root != null ? transform.root.FindChild("Point") : transform.root;
        // The same FasheICON handler is offered both through the FaSheICON command and directly to
        // ansSys for that status.
        CallBehavoirMethod((short)UCommand.FaSheICON, null, AnsStaus.FaSheICON, new UnityAction<object>(FasheICON));
        ansSys.AddCallback(AnsStaus.FaSheICON, new UnityAction<object>(FasheICON));



        // InitCallBack runs last, after the facade registration and the launch hooks are in place.
        if (InitCallBack != null)
        {
            InitCallBack();
        }
    }

    public void ClearICON()
    {
        // The loop walks backwards because ResCube removes each entry from resActive while it
        // runs.
        for (int i = resActive.Count - 1; i >= 0; i--)
        {
            ResCube(resActive[i]);
        }
    }

    /// <summary>
    /// Objects without a BaseBhv are ignored. Contains checks keep both lists free of duplicates,
    /// and the cube's BaseBhv.Dispose is called last.
    /// </summary>
    public void ResCube(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        if (go.GetComponent<BaseBhv>() == null)
        {
            return;
        }
        if (!res.Contains(go))
        {
            res.Add(go);
        }
        if (resActive.Contains(go))
        {
            resActive.Remove(go);
        }
        go.GetComponent<BaseBhv>().Dispose();
    }

    /// <summary>
    /// 土豆发射
    /// </summary>
    void FasheICON(object data)
    {
        Transform startP, toP;
        if (IsLeft)
        {
            // Random.Range with ints excludes the upper bound, so the index stays inside the list;
            // an empty list would throw.
            startP = LeftStartPoses[UnityEngine.Random.Range(0, LeftStartPoses.Count)];
            toP = LeftEndPoses[UnityEngine.Random.Range(0, LeftEndPoses.Count)];
            IsLeft = false;
        }
        else
        {
            startP = RightStartPoses[UnityEngine.Random.Range(0, RightStartPoses.Count)];
            toP = RightEndPoses[UnityEngine.Random.Range(0, RightEndPoses.Count)];
            IsLeft = true;
        }
        AnsUIbaseData ansinfo = (AnsUIbaseData)data;
        GameObject go;
        // When the pool is empty, the box_1 prefab is instantiated under this manager at unit
        // scale; otherwise the first pooled cube is taken out and reactivated.
        if (res.Count == 0)
        {
            go = Instantiate(Resources.Load<GameObject>("box_1"), startP.position, startP.rotation) as GameObject;
            go.transform.parent = Tran;
            go.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            go = res[0];
            res.Remove(go);
            go.SetActive(true);
        }
        BaseBhv bhv = go.GetComponent<BaseBhv>();
        go.transform.rotation = startP.rotation;
        go.transform.position = startP.position;
        go.transform.position = new Vector3(startP.position.x, startP.position.y, startP.position.z);
        if (!resActive.Contains(go))
        {
            resActive.Add(go);
        }

        // The cube's BaseBhv receives, in order: the end position, a random controller from Anims,
        // a random duration, the answer data, this manager, and the shared facade, user settings
        // and answer system.
        bhv.Init(toP.position, Anims[UnityEngine.Random.Range(0, Anims.Length)], UnityEngine.Random.Range(minDuration, maxDuration), ansinfo, this, facade, userh, ansSys);
    }

    protected override void RegistBhv(string type, BaseBhv bhv)
    {
    }

    protected override void InitID()
    {
        // Only ClearICON is handled; it recycles every active cube.
        IDs.Add((short)UCommand.ClearICON);
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object backd = null;
        switch (id)
        {
            case (short)UCommand.ClearICON:
                ClearICON();
                break;
        }
        if (BS != null)
        {
            BS.BehaviorData = backd;
        }
    }
    void PlayAutoEFF()
    {
        foreach (GameObject var in resActive)
        {
        }
    }
}
