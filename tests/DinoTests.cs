/*
 * Drives the creature scripts through their behaviour over simulated time: the tyrannosaurus's
 * run, bite, idle and walk; the brontosaurus's wandering and attack cooldown; a herd following its
 * move target and fleeing the player; and a circling flock with a swooper and a wandering
 * navigation agent. The Dino helper gives each creature a trigger box, an Animator and an
 * AudioSource. The tests read the last animator trigger and the last one-shot clip that these
 * record, along with positions after Engine.Step or Engine.Run.
 */
using UnityEngine;
using Xunit;

public class DinoTests : SceneTest
{
    /// <summary>
    /// The box is a trigger, so overlapping the player's box raises trigger messages; with the
    /// player's default unit box, a creature of size 6 overlaps once the centres are within 3 + 0.5
    /// = 3.5 on every axis.
    /// </summary>
    static GameObject Dino(string name, float x, float size)
    {
        GameObject dino = Make(name, null, x, 0, 0);
        BoxCollider box = dino.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(size, size, size);
        dino.AddComponent<Animator>();
        dino.AddComponent<AudioSource>();
        return dino;
    }

    [Fact]
    public void TheTyrannosaurusChargesBitesIdlesThenWalks()
    {
        MakePlayer();
        GameObject rex = Dino("Tyrannosaurus", 30, 6);
        TyrannosaurusMove move = rex.AddComponent<TyrannosaurusMove>();
        move.bite = new AudioClip();
        move.walk = new AudioClip();
        move.run = new AudioClip();
        move.idle = new AudioClip();
        Animator animator = rex.GetComponent<Animator>();
        AudioSource source = rex.GetComponent<AudioSource>();
        // The very first step already starts the charge toward the player.
        Engine.Step();
        Assert.Equal("Run", animator.lastTrigger);
        Assert.Same(move.run, source.lastOneShot);

        // The loop stops at the first Attack; the 500-step bound turns a rex that never reaches
        // the player into a failed assert instead of a hang.
        for (int i = 0; i < 500 && animator.lastTrigger != "Attack"; i++) Engine.Step();
        Assert.Equal("Attack", animator.lastTrigger);
        Assert.Same(move.bite, source.lastOneShot);
        Vector3 bitten = rex.transform.position;
        // 1.1 seconds after the bite the idle clip has played and the rex has not moved.
        Engine.Run(1.1f);
        Assert.Same(move.idle, source.lastOneShot);
        Assert.Equal(bitten, rex.transform.position);
        // Two seconds further on it walks again.
        Engine.Run(2);
        Assert.Equal("Walk", animator.lastTrigger);
        Assert.Same(move.walk, source.lastOneShot);
    }

    [Fact]
    public void TheBrontosaurusWandersAndAttacksOnceACooldown()
    {
        GameObject player = MakePlayer(0, 0, 0);
        GameObject bronto = Dino("Brontosaurus", 20, 4);
        bronto.AddComponent<BrontosaurusChild>();
        Animator animator = bronto.GetComponent<Animator>();
        Engine.Run(1);
        // A second of wandering moves it off its start at x 20.
        Assert.NotEqual(20, bronto.transform.position.x);

        // Putting the player on the brontosaurus makes their boxes overlap on the next step.
        player.transform.position = bronto.transform.position;
        Engine.Step();
        Assert.Equal("Attack", animator.lastTrigger);
        // Cleared so that a null later proves no second attack was triggered.
        animator.lastTrigger = null;
        // Moving away ends the overlap, and coming back one step later re-enters it, well inside
        // any cooldown.
        player.transform.position = new Vector3(500, 0, 0);
        Engine.Step();
        player.transform.position = bronto.transform.position;
        Engine.Step();
        Assert.Null(animator.lastTrigger);
    }

    [Fact]
    public void TheHerdFollowsItsTargetAndFleesAThreat()
    {
        GameObject herd = Make("Herd");
        herdController controller = herd.AddComponent<herdController>();
        controller.herdWalkSpeed = 2;
        controller.herdRunSpeed = 6;
        // The move target is a child of the herd object.
        GameObject target = Make("MoveTarget", herd.transform);
        target.AddComponent<moveTargetLocation>();
        GameObject member = Dino("Member", 2, 2);
        member.tag = "Dino";
        // SetParent keeps the world position, so the member stays at x 2.
        member.transform.SetParent(herd.transform);
        member.AddComponent<herdChild>();
        Animator animator = member.GetComponent<Animator>();
        Engine.Run(1);
        // After a second both the target and the member have moved toward negative x.
        Assert.True(target.transform.position.x < -5);
        Assert.True(member.transform.position.x < 2);

        // One unit from the member, inside the 1 + 0.5 = 1.5 at which the member's size-2 box and
        // the player's unit box overlap.
        GameObject player = MakePlayer(member.transform.position.x + 1, 0, member.transform.position.z);
        Engine.Step();
        Assert.Equal("Run", animator.lastTrigger);
        Engine.Run(1);
        // Within a second it has fled to more than 4 units away.
        Assert.True(Vector3.Distance(member.transform.position, player.transform.position) > 4);
        Engine.Run(6);
        // Six more seconds of running end in the Tired trigger.
        Assert.Equal("Tired", animator.lastTrigger);

        // Far from the origin, a threat on one side sends it straight away from the threat.
        member.transform.position = new Vector3(100, 0, 0);
        player.transform.position = new Vector3(100, 0, -1);
        Engine.Run(1);
        // With precision 0, both values are rounded to whole numbers, so any x from 99.5 to 100.5
        // passes: the flight has no sideways drift.
        Assert.Equal(100, member.transform.position.x, 0);
        Assert.True(member.transform.position.z > 3);
    }

    [Fact]
    public void FlyersCircleSwoopAndAgentsWander()
    {
        // The flock starts 30 units up at the origin.
        FlockController flock = Make("Flock", null, 0, 30, 0).AddComponent<FlockController>();
        Animator swooper = Make("Swooper").AddComponent<Animator>();
        swooper.gameObject.AddComponent<swoop>();
        GameObject agent = Make("Agent");
        NavMeshAgent navigation = agent.AddComponent<NavMeshAgent>();
        agent.AddComponent<FriendlyMove>();
        Engine.Step();
        // After one step the agent has been given a destination other than zero.
        Assert.NotEqual(Vector3.zero, navigation.destination);
        Engine.Run(1);
        // Rounded to a whole number, the distance must come to 4, so a second of wandering leaves
        // the agent 3.5 to 4.5 from the origin, still on the ground.
        Assert.Equal(3.5f, agent.transform.position.magnitude, 0);
        Assert.Equal(0, agent.transform.position.y);

        // At 6.5 seconds in, no swoop has happened yet.
        Engine.Run(5.5f);
        Assert.Null(swooper.lastTrigger);
        // Half a lap of the 60 radius at 15 units a second.
        Engine.Run(2 * Mathf.PI * 60 / 15 / 2 - 6.5f - 0.02f);
        // Half a lap puts the flock a diameter, 2 × 60 = 120, from where it started.
        Assert.Equal(120, Vector3.Distance(flock.transform.position, new Vector3(0, 30, 0)), 0);
        Engine.Run(20);
        // Within 20 more seconds the swooper triggers Swoop.
        Assert.Equal("Swoop", swooper.lastTrigger);
    }
}
