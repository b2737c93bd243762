/*
 * Checks upgrade rules behind the menu: each plane family's chain of table rows, family 3's pay
 * codes, and the level pips shown for saved planes.
 */
using UnityEngine;
using Xunit;

public class MenuRulesTests
{
    [Fact]
    public void UpgradeChainsEndAtLevelTenAndPlane3LabelsMatchTheirPayCodes()
    {
        Scene.New();
        Scene.Tables();
        var pay = Scene.Add<IGamePay>("IGamePay");
        Scene.Frames(0);
        for (int family = 1; family <= 3; family++)
        {
            // Family f starts at row 100000 + 100f + 1, e.g. 100201. The walk follows xiayijiID to
            // 0 through ten rows and ends on zhujiaoID 100210.
            int id = 100000 + family * 100 + 1, steps = 1;
            var row = GameConfigure.playerData.getPlayerInfoForID(id);
            for (; row.xiayijiID != 0; steps++)
            {
                Assert.True(row.shengji > 0);
                if (family == 3)
                {
                    // For family 3 the pay code is 8 plus the step, 9 to 17, and the bill must
                    // cost the row's shengji.
                    pay.userBuy((8 + steps).ToString());
                    Assert.Equal(row.shengji, MenuScene.Bill.price);
                }
                row = GameConfigure.playerData.getPlayerInfoForID(row.xiayijiID);
            }
            Assert.Equal(10, steps);
            Assert.Equal(100000 + family * 100 + 10, row.zhujiaoID);
        }
    }

    [Fact]
    public void LevelPipsAtLevelsFiveAndTen()
    {
        var m = MenuScene.Open("plane1", "100105", "plane2", "100210");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        // One plane shows five low pips; moving down shows five high pips and Lv.10.
        Assert.Equal("low,low,low,low,low", string.Join(",", System.Array.ConvertAll(m.planes.levelShowArray, p => p.sprite.name)));
        m.Key(KeyCode.DownArrow, 0.1f);
        Assert.Equal("high,high,high,high,high", string.Join(",", System.Array.ConvertAll(m.planes.levelShowArray, p => p.sprite.name)));
        Assert.Equal("Lv.10", m.planes.levelText.text);
    }
}
