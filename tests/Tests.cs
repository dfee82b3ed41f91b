/*
 * Rebuilds the scene through Program.Load for every test, since xUnit makes a new instance per
 * test. The tests then check destruction of the prop, building and vehicle, and quest advancement
 * against the goals Load sets.
 */
using UnityEngine;
using Xunit;

// One class, as the tests share the static scene.
public class Tests
{
    /// <summary>
    /// Field initializers run in order, so Load must come first: it clears and refills the scene
    /// that the Find calls below search.
    /// </summary>
    QuestManager qm = Program.Load();
    StatusC player = Find<StatusC>("Player");
    PropsDestroyer prop = Find<PropsDestroyer>("Props");
    VehicleHealth building = Find<VehicleHealth>("Building"), vehicle = Find<VehicleHealth>("Vehicle");

    static T Find<T>(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<T>();

    [Fact]
    public void PropScoresHealsAndExplodesOnce()
    {
        int health = player.health;
        qm.currentQuest = 1;
        prop.DestroyProp(true);
        // The second call is expected to add nothing, so the score stays within one gain's range.
        prop.DestroyProp(true);
        Assert.InRange(qm.currentScore, prop.Gain - prop.gainTolerance, prop.Gain + prop.gainTolerance - 1);
        // The last object added to the scene is expected to be the popup copy.
        DamagePopupC popup = Object.scene[^1].GetComponent<DamagePopupC>();
        Assert.Equal("+" + qm.currentScore, popup.damage);
        Assert.Equal(Color.yellow, popup.fontStyle.normal.textColor);
        Assert.InRange(player.health - health, 0, 2);
        Assert.False(prop.gameObject.activeSelf || prop.GetComponent<BoxCollider>().enabled);
        // Quest 1 needs 10 points and no targets, so a gain of 10 or more moves it to 2.
        Assert.Equal(2, qm.currentQuest);
    }

    [Fact]
    public void PropSpawnsOneEffectAndNeitherScoresWithoutPopUpNorHealsAFullPlayer()
    {
        player.health = player.maxHealth;
        prop.popUp = null;
        int objects = Object.scene.Count;
        for (int i = 0; i < 10; i++)
        {
            prop.DestroyProp(false);
        }
        // Ten calls should add exactly one object to the scene.
        Assert.Equal(objects + 1, Object.scene.Count);
        Assert.Equal(0, qm.currentScore);
        Assert.Equal(player.maxHealth, player.health);
    }

    [Fact]
    public void BuildingCollapsesOnceAtZero()
    {
        building.CheckHealth();
        Assert.Equal(0, qm.currentScore);
        building.Health = 0;
        building.CheckHealth();
        building.CheckHealth();
        Assert.True(building.GetComponent<Rigidbody>().useGravity && !building.GetComponent<Rigidbody>().isKinematic);
        Assert.False(building.GetComponent<BoxCollider>().enabled);
        Assert.Equal(1, building.GetComponent<ShakeObject>().shakes);
        Assert.True(building.PointingTarget.GetComponent<AudioSource>().isPlaying);
        // Quest 1 means quest 0's goals of 100 points and one target were met.
        Assert.Equal(150, qm.currentScore);
        Assert.Equal(1, qm.currentQuest);
        Assert.False(building.PointingTarget || building);
    }

    /// <summary>
    /// Load sets two quests, so quest 1, with 50 points against its goal of 10, moves to 2. Quests
    /// 5 and 6 lie past the goal arrays and stay put.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 2)]
    [InlineData(5, 0, 5)]
    [InlineData(6, 1, 6)]
    public void VehicleIsWreckedAndCountsAsTargetInQuestSixOnly(int quest, int counted, int next)
    {
        vehicle.PointingTarget = new GameObject();
        qm.currentQuest = quest;
        vehicle.Health = 0;
        vehicle.CheckHealth();
        Assert.Equal(50, qm.currentScore);
        Assert.Equal(counted, qm.objectDestroyed);
        Assert.Equal(next, qm.currentQuest);
        Assert.False(vehicle.GetComponent<PatrollingAiC>().enabled || vehicle.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, qm.MainCam.GetComponent<RFX4_CameraShake>().shakes);
        Object.Frame();
        Assert.False(vehicle);
    }

    /// <summary>
    /// Quest 0's goals are 100 points and one target. Row one meets both and moves to 1 with the
    /// count reset, rows two and three fall one short and stay, and row four is past the two
    /// quests.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 0, 1)]
    [InlineData(0, 1, 0, 0)]
    [InlineData(0, 0, 1, 0)]
    [InlineData(2, 0, 0, 2)]
    public void QuestMovesOnOnlyWhenBothGoalsAreMet(int quest, int scoreShort, int targetsShort, int next)
    {
        qm.currentQuest = quest;
        qm.currentScore = qm.scoreGoals[0] - scoreShort;
        qm.objectDestroyed = qm.destroyGoals[0] - targetsShort;
        qm.CheckQuestProgress();
        Assert.Equal(next, qm.currentQuest);
        Assert.Equal(next > quest ? 0 : qm.destroyGoals[0] - targetsShort, qm.objectDestroyed);
    }
}
