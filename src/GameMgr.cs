/*
 * Makes itself the shared Instance and adds the data, pool and UI managers to its own object. It
 * then builds the player: a body with sprite, center and swap-effect children, whose StatusScript
 * gets its type and parts before Init takes the player base stats.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's root: its managers, the saved player data, the stage and the player. With no scene,
/// Awake builds what the scene would hold.
/// </summary>
public class GameMgr : MonoBehaviour
{
    public static GameMgr Instance;

    [Header("Managers")]
    public DBMgr dbMgr;
    public ObjectPoolManager objMgr;
    public UIMgr uiMgr;

    public PlayerData playerData = new PlayerData();
    public PlanetUtil.StageName nowStage;
    public StatusScript player;

    void Awake()
    {
        // Set first, because BuildMonster and Buff.Init reach the managers through Instance.
        Instance = this;

        // Unity runs DBMgr's Awake as the component is added, so playerStats is filled before Init
        // reads it.
        dbMgr = gameObject.AddComponent<DBMgr>();
        objMgr = gameObject.AddComponent<ObjectPoolManager>();
        uiMgr = gameObject.AddComponent<UIMgr>();

        #region player
        var go = new GameObject("Player", typeof(Rigidbody2D), typeof(AudioSource), typeof(ControlScript));
        new GameObject("Sprite", typeof(SpriteRenderer)).transform.parent = go.transform;
        var center = new GameObject("Center");
        center.transform.parent = go.transform;
        var swap = new GameObject("SwapEffect", typeof(Text), typeof(WeaponSwapEffectScript));
        swap.transform.parent = go.transform;

        player = go.AddComponent<StatusScript>();
        player.name = "Player";
        player.type = PlanetUtil.CharacterTypes.CT_Player;
        player.centerPos = center.transform;
        player.swapEffect = swap.GetComponent<WeaponSwapEffectScript>();
        player.Init(dbMgr.playerStats);
        #endregion
    }
}
