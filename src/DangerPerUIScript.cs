/*
 * Shows this GameObject only while GameMgr's current stage is stage3 and hides it otherwise,
 * making the same check in Start and again in Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DangerPerUIScript : MonoBehaviour
{
    void Start()
    {
        if (GameMgr.Instance.nowStage == PlanetUtil.StageName.stage3)
        {
            gameObject.SetActive(true);
        }
		else
		{
            gameObject.SetActive(false);
        }
    }

    void Update()
	{
        if (GameMgr.Instance.nowStage == PlanetUtil.StageName.stage3)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
