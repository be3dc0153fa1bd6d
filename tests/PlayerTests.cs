using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void InitGivesTheLevelDataAndFillsHp()
    {
        Assert.Equal(240f, player[PlanetUtil.CharacterStat.MaxHp], 3);
        Assert.Equal(40f, player.stats[2].final);
        Assert.Equal(0.02f, player.stats[4].final);
        Assert.Equal(100f, player[PlanetUtil.CharacterStat.MaxExp]);
        Assert.Equal(240f, player.status[7]);
        Assert.Equal("240 / 240", game.uiMgr.hpBar.GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("0 / 100", game.uiMgr.expBar.GetComponent<UnityEngine.UI.Text>().text);
        Assert.NotSame(game.dbMgr.playerStats[1], player.stats[1]);
    }
}
