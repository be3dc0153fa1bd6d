/*
 * Creates one pooled buff icon under this object for each added buff and keeps it in a list. Each
 * icon gets the buff's sprite, a duration taken from datas[0] for a TimeLimitBuff or -1 otherwise,
 * and this script, so one icon can be removed through DestroyIcon and all of them at once through
 * Clear.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BuffIconUIScript : MonoBehaviour
{
    List<GOBuffIconScript> iconList = new List<GOBuffIconScript>();

    public void AddBuffIcon(Buff _buff)
    {
        Sprite sp = GameMgr.Instance.dbMgr.GetSprite(_buff.spriteID);

        float time = -1;

        if (_buff is TimeLimitBuff)
            time = _buff.datas[0];

        GameObject go = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.BuffIcon);
        go.transform.SetParent(transform, false);

        GOBuffIconScript script = go.GetComponent<GOBuffIconScript>();

        script.Init(sp, time, this);

        iconList.Add(script);
    }

    public void DestroyIcon(GOBuffIconScript _tg)
    {
        iconList.Remove(_tg);
        _tg.DoDistroy(0);
    }

    public void Clear()
    {
        for (int i = 0; i < iconList.Count; ++i)
        {
            iconList[i].DoDistroy(0);
        }
        iconList.Clear();
    }
}
