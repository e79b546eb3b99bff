/*
 * Tests fish spawning, swimming and hiding, and carrying pickups. The fish test builds a template
 * under an inactive parent and lets the generator copy it inside its scaled box. It then moves the
 * player beside one fish to check movement and animator values, and feeds trigger contacts to a
 * hideout that takes fish in and releases them. Carrying builds a camera, a hold point one unit
 * ahead and a box, and presses enter, so that the next frame's pickup attempt targets whatever
 * lies straight ahead.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void FishSpawnInTheBoxSwimForwardAndHideUntilThePlayerComes()
    {
        var player = new GameObject("myFPSControl") { tag = "Player" };
        player.AddComponent<Collider>();
        // 100 units away, the player starts out of range of every spawned fish.
        player.transform.position = new Vector3(100, 0, 0);
        var fish = new GameObject("fish") { tag = "Arrow" };
        // Under an inactive parent the template is inactive in the hierarchy. Unity's tag search
        // finds only active objects, so the count below sees only the spawned copies.
        fish.transform.parent = Inactive("prefabs").transform;
        fish.AddComponent<Collider>();
        fish.AddComponent<Rigidbody>();
        fish.AddComponent<fishMove>().speed = 2;
        var body = new GameObject("fishBody");
        body.AddComponent<Animator>();
        body.AddComponent<fishSwim>();
        body.transform.parent = fish.transform;
        var generator = Add<fishGenerator>();
        // A scale of 10 by 4 by 10 about the origin keeps spawns within ±5 on x and z and ±2 on y,
        // which the loop checks.
        generator.transform.localScale = new Vector3(10, 4, 10);
        generator.numberOfFishes = 5;
        generator.fishObj = fish;
        Engine.Frame();
        GameObject[] fishes = GameObject.FindGameObjectsWithTag("Arrow");
        Assert.Equal(5, fishes.Length);
        foreach (GameObject one in fishes)
        {
            Vector3 at = one.transform.position;
            Assert.True(at.x >= -5 && at.x <= 5 && at.y >= -2 && at.y <= 2 && at.z >= -5 && at.z <= 5);
            // A forward.y of 0 to five places shows each fish is turned about the vertical axis
            // only.
            Assert.Equal(0, one.transform.forward.y, 5);
        }

        Vector3 before = fishes[0].transform.position;
        // One unit above the first fish puts the player within its range.
        player.transform.position = before + new Vector3(0, 1, 0);
        Engine.Frame();
        Vector3 moved = fishes[0].transform.position - before;
        // Speed 2 over one 1/60-second frame moves the fish 2/60, about 0.0333 units, along its
        // forward direction.
        Assert.Equal(0, Vector3.Distance(moved, fishes[0].transform.forward * (2 / 60f)), 4);
        var animator = fishes[0].GetComponentInChildren<Animator>();
        Assert.True(animator.GetBool("playerInRange"));
        Assert.InRange(animator.speed, 2.2f, 2.4f);

        var hideout = Add<fishTriggers>("hideout");
        // The position plays no part, because contacts arrive by SendMessage, not by overlap.
        hideout.transform.position = new Vector3(50, 0, 0);
        hideout.gameObject.SendMessage("OnTriggerEnter", fishes[0].GetComponent<Collider>());
        hideout.gameObject.SendMessage("OnTriggerEnter", fishes[1].GetComponent<Collider>());
        // go holds the hidden fish in the order they entered.
        Assert.Equal(new[] { fishes[0], fishes[1] }, hideout.go);
        foreach (GameObject held in hideout.go)
        {
            Assert.False(held.GetComponent<fishMove>().enabled || held.GetComponentInChildren<fishSwim>().enabled);
            Assert.True(held.GetComponent<Rigidbody>().isKinematic);
            Assert.True(held.GetComponentInChildren<Animator>().GetBool("hidding"));
            Assert.Same(hideout.transform, held.transform.parent);
        }
        before = fishes[1].transform.position;
        // A held fish stays still across a frame, since its move and swim scripts are off and its
        // body is kinematic.
        Engine.Frame();
        Assert.Equal(before, fishes[1].transform.position);

        // The player entering the hideout releases every held fish: their scripts run again, their
        // physics is live and they lose their parent.
        hideout.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        foreach (GameObject released in new[] { fishes[0], fishes[1] })
        {
            Assert.True(released.GetComponent<fishMove>().enabled && released.GetComponentInChildren<fishSwim>().enabled);
            Assert.False(released.GetComponent<Rigidbody>().isKinematic);
            Assert.False(released.GetComponentInChildren<Animator>().GetBool("hidding"));
            Assert.Null(released.transform.parent);
        }
    }

    /// <summary>A player looking along z from y 1, with the hold point one unit ahead, and a box centred at distance z.</summary>
    static (onfps carry, GameObject box, Transform hold) Carrying(float z)
    {
        var holder = new GameObject("scriptholder");
        // Enter is pressed here, so the first Engine.Frame in each test already has the button
        // held.
        holder.AddComponent<enterbutton>().enterDown();
        holder.AddComponent<exitbutton>();
        var camera = Add<Camera>("camera");
        // The MainCamera tag makes this Camera.main. With no rotation it looks along +z from
        // height 1.
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 1, 0);
        var hold = new GameObject("targetgameobject").transform;
        hold.position = new Vector3(0, 1, 1);
        var carry = Add<onfps>("player");
        carry.target = hold;
        carry.playerAudio = carry.gameObject.AddComponent<AudioSource>();
        carry.itemColletAudio = new AudioClip();
        var box = new GameObject("box");
        box.transform.position = new Vector3(0, 1, z);
        box.AddComponent<Collider>();
        box.AddComponent<Rigidbody>();
        // Only objects with Pickupable may be taken, as the wall case shows.
        box.AddComponent<Pickupable>();
        return (carry, box, hold);
    }

    [Fact]
    public void HoldingEnterPicksUpThePickupableAheadAndExitDropsIt()
    {
        // At z 2.5 the box is 2.5 units straight ahead of the camera, inside the three-unit reach.
        var (carry, box, hold) = Carrying(2.5f);
        Engine.Frame();
        Assert.True(box.GetComponent<Rigidbody>().isKinematic);
        Assert.Same(carry.itemColletAudio, carry.playerAudio.clip);
        Assert.True(carry.playerAudio.isPlaying);
        // The box snaps to the hold point and becomes its child, so moving the hold point carries
        // the box with it.
        Assert.Equal(hold.position, box.transform.position);
        Assert.Same(hold, box.transform.parent);
        hold.position = new Vector3(3, 1, 1);
        Assert.Equal(hold.position, box.transform.position);

        // Found by name, because Carrying does not return the button holder.
        GameObject.Find("scriptholder").GetComponent<exitbutton>().exitDown();
        Engine.Frame();
        Assert.False(box.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(box.transform.parent);
    }

    [Fact]
    public void NothingIsPickedUpBeyondThreeUnitsOrBehindAnObjectThatIsNotPickupable()
    {
        // At 3.6 units the box lies beyond the three-unit reach.
        var (_, box, _) = Carrying(3.6f);
        Engine.Frame();
        Assert.Null(box.transform.parent);

        box.transform.position = new Vector3(0, 1, 2.5f);
        var wall = new GameObject("wall");
        // The wall at z 1.6 sits between the camera and the box. The first thing hit lacks
        // Pickupable, so nothing is taken even though the box is within reach.
        wall.transform.position = new Vector3(0, 1, 1.6f);
        wall.AddComponent<Collider>();
        Engine.Frame();
        Assert.Null(box.transform.parent);
        Assert.False(box.GetComponent<Rigidbody>().isKinematic);
    }
}
