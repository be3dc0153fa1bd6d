using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UITests : GameTest
{
    /// <summary>
    /// Returns the first buff icon under the buff-icon manager, or null when none is active, since
    /// GetComponentInChildren skips inactive objects by default.
    /// </summary>
    GOBuffIconScript Icon => game.uiMgr.buffIcon.GetComponentInChildren<GOBuffIconScript>();

    [Fact]
    public void TimedBuffIconGoesByItself()
    {
        player.AddBuff(2);
        var icon = Icon;
        Assert.Same(game.dbMgr.GetSprite(1), icon.GetComponent<Image>().sprite);

        // The icon must still show at 4.5 s and be gone by 5.5 s, so its expiry falls between
        // those two times.
        Run(4.5f);
        Assert.True(icon.gameObject.activeSelf);
        Run(1f);
        Assert.False(icon.gameObject.activeSelf);
        // The same icon gets deactivated rather than destroyed, which is why the held reference
        // still works while Icon returns null.
        Assert.Null(Icon);
    }

    [Fact]
    public void LastingBuffIconStaysUntilClearOrDestroyIcon()
    {
        player.AddBuff(1);
        var icon = Icon;
        Run(10f);
        Assert.True(icon.gameObject.activeSelf);

        game.uiMgr.buffIcon.Clear();
        Run(0.1f);
        Assert.Null(Icon);

        // Re-adding the buff after Clear brings back the same icon object instead of creating a
        // new one.
        player.RemoveBuff(1);
        player.AddBuff(1);
        Assert.Same(icon, Icon);
        game.uiMgr.buffIcon.DestroyIcon(icon);
        Run(0.1f);
        Assert.False(icon.gameObject.activeSelf);
    }

    [Fact]
    public void DangerMarkerShowsOnlyOnStage3()
    {
        var marker = new GameObject("Danger", typeof(DangerPerUIScript));

        game.nowStage = PlanetUtil.StageName.stage3;
        Run(0.1f);
        Assert.True(marker.activeSelf);

        game.nowStage = PlanetUtil.StageName.stage2;
        Run(0.1f);
        Assert.False(marker.activeSelf);

        // A marker created while the stage is not stage3 starts hidden.
        var other = new GameObject("Danger", typeof(DangerPerUIScript));
        Run(0.1f);
        Assert.False(other.activeSelf);
    }

    [Fact]
    public void StunMarkerShakesThenHides()
    {
        var go = new GameObject("Stun", typeof(SpriteRenderer), typeof(StunEffectScript));
        go.transform.position = new Vector3(2f, 1f);
        var sr = go.GetComponent<SpriteRenderer>();
        Run(0.1f);
        Assert.False(sr.enabled);

        go.GetComponent<StunEffectScript>().SetStun(1f);
        Assert.True(sr.enabled);
        // Both bounds start outside any expected x, so the first sample replaces them.
        float min = 9f, max = -9f;
        for (int i = 0; i < 9; ++i)
        {
            Run(0.1f);
            min = System.Math.Min(min, go.transform.position.x);
            max = System.Math.Max(max, go.transform.position.x);
            Assert.Equal(1f, go.transform.position.y);
            Assert.True(sr.enabled);
        }
        // Around the start x of 2, the shake must reach at least 0.25 but at most 0.5 to each
        // side.
        Assert.InRange(min, 1.5f, 1.75f);
        Assert.InRange(max, 2.25f, 2.5f);

        // Total time is now 1.2 s, which is past the 1 s stun.
        Run(0.3f);
        Assert.False(sr.enabled);
    }
}
