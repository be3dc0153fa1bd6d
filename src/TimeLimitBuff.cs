using System.Collections;
using UnityEngine;

/// <summary>
/// A buff that lasts datas[0] seconds, then the owner removes it.
/// </summary>
public class TimeLimitBuff : Buff
{
    public override void Init(StatusScript _owner)
    {
        base.Init(_owner);

        owner.StartCoroutine(CoTimeLimit());
    }

    IEnumerator CoTimeLimit()
    {
        yield return new WaitForSeconds(datas[0]);

        owner.RemoveBuff(id);
    }
}
