/*
 * Checks that the wolf's repair adds a charge but plants damage. With sabotageTime 3, the door
 * goes from 3 to 4 and then drops to 2 about 3 s later. Pressing A sets the damage off at once,
 * with no later second hit.
 */
using Xunit;

public class SabotageTest
{
    [Fact]
    public void TheWolfsRepairPlantsDamageThatLandsOnceLaterOrAtOnceOnA()
    {
        Play.Load();
        var wolf = Play.Wolf();
        var door = GameScene.targets[0];
        Play.Of<PlayerInteraction>(wolf).sabotageTime = 3;
        void Repair()
        {
            Play.Walk(wolf, -1.5f, 4);
            Play.Type($"pad {wolf} 0 0 X", "wait 0.1");
            Play.Walk(wolf, -1.5f, -4);
            Play.Type($"pad {wolf} 0 0 X", "wait 2.1", $"pad {wolf} 0 0 -");
        }

        Repair();
        Play.Type("wait 2.5");
        Assert.Equal(4, door.actualCharges);
        Play.Type("wait 0.6");
        // Between 2.5 s and 3.1 s after the repair, the planted damage takes two charges.
        Assert.Equal(2, door.actualCharges);

        Repair();
        Assert.Equal(3, door.actualCharges);
        Play.Type($"pad {wolf} 0 0 A", "wait 0.1");
        Assert.Equal(1, door.actualCharges);
        Play.Type("wait 3");
        Assert.Equal(1, door.actualCharges);
    }
}
